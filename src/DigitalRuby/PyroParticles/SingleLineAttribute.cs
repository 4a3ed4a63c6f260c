using UnityEngine;

namespace DigitalRuby.PyroParticles
{
    public class SingleLineAttribute : PropertyAttribute
    {
        /// <summary>
        /// Keeps the tooltip as given; the private setter fixes it after construction.
        /// </summary>
        public SingleLineAttribute(string tooltip)
        {
            this.Tooltip = tooltip;
        }

        /// <summary>
        /// Tooltip for single line text
        /// </summary>
        public string Tooltip { get; private set; }
    }
}
