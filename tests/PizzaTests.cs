using DigitalRuby.PyroParticles;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PizzaTests
{
    [Fact]
    public void PlaceholderBuilds() { }
}
