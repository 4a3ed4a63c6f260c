using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class AutoStretchSprite : MonoBehaviour
{
    public bool KeepAspectRatio = true; //Set to true if you want to mantan aspect ratio based on Width
    public bool ExecuteOnUpdate = true; //Set to true if you want to update scale on every FixedUpdate

    void Start()
    {
        Resize(KeepAspectRatio);
    }

    /// <summary>
    /// Runs at the physics rate rather than every frame, so it follows screen-size changes with a
    /// short lag.
    /// </summary>
    void FixedUpdate()
    {
        if (ExecuteOnUpdate)
        {
            Resize(KeepAspectRatio);
        }
    }

    //Resize the image based on current screen width/height
    //keepAspect is true if we want to keep current Aspect/Ratio
    private void Resize(bool keepAspect = false)
    {
        // Needs an assigned sprite; a zero sprite width or height below would divide by zero.
        SpriteRenderer sr = GetComponent<SpriteRenderer>();

        //Reseting object scale to 1
        transform.localScale = new Vector3(1f, 1f, 1f);

        //Getting image width and height (in inspector it may be different from actual width and height)
        float spriteW = sr.sprite.bounds.size.x; //Image real width
        float spriteH = sr.sprite.bounds.size.y; //Image real height

        // orthographicSize is half the view height, hence the doubling; this assumes an
        // orthographic main camera.
        float camHeight = Camera.main.orthographicSize * 2; //Camera world height
        // Example: size 5 on a 1920x1080 screen gives height 10 and width 10 / 1080 * 1920 ≈
        // 17.78.
        float camWidth = (camHeight / Screen.height) * Screen.width; //Camera world width

        Vector3 localScale = new Vector3(1f, 1f, 1f);

        // In this case we want to keep the aspect
        if (keepAspect)
        {
            //Resizing to camera width
            if (camWidth / spriteW > camHeight / spriteH)
            {
                // The axis needing the larger scale is set first, and the other takes the same
                // scale, so the sprite keeps its shape.
                localScale.x = camWidth / spriteW;
                localScale.y = localScale.x;
            }
            //Resizing to camera height
            else
            {
                localScale.y = camHeight / spriteH;
                localScale.x = localScale.y;
            }// End if checking img Scale
        }
        // In this case we want to stretch the object to fit all camera's width and height
        else
        {
            // Each axis is scaled on its own, so a 4x4 sprite on a 17.78x10 view gets 4.44 by 2.5.
            localScale.x = camWidth / spriteW; //Setting width to stretch over all camera's world width
            localScale.y = camHeight / spriteH; //Setting height to stretch over all camera's world height
        }//End if keepAspect

        //Scalling the object
        transform.localScale = localScale;
    }
}
