/*
 * Stretches the object sideways once at startup so its width and x position follow the screen's
 * aspect ratio against an 800 by 480 reference.
 */
using UnityEngine;

public class Multires : MonoBehaviour
{
    private float x = 800;
    private float y = 480;
    private SpriteRenderer render;

    // Use this for initialization
    void Start()
    {
        // Screen size is read before the orientation is forced to landscape.
        float awV = Screen.width;
        float awH = Screen.height;

        Screen.orientation = ScreenOrientation.LandscapeLeft;
        render = (SpriteRenderer)gameObject.GetComponent<SpriteRenderer>().GetComponent<Renderer>();
        Vector3 vec1 = Camera.main.WorldToScreenPoint(render.transform.localScale);
        float scale_x = this.transform.localScale.x;
        float scale_y = this.transform.localScale.y;
        // Factor is reference height over width times screen width over height; at 1280x720 that
        // is 0.6 * 1.78, about 1.07, so width grows 7%.
        float changeScale_x = scale_x * y/x * awV/awH;
        float changeScale_y = scale_y * x / y * awV / awH;

        this.transform.localScale = new Vector3(changeScale_x, this.transform.localScale.y, this.transform.localScale.z);

        // Position x gets the same factor, so distance from the parent origin stretches with the
        // width.
        float changePos_x = this.transform.localPosition.x * y / x * awV / awH;
        this.transform.localPosition = new Vector3(changePos_x, this.transform.localPosition.y, this.transform.localPosition.z);


    }

}
