/*
 * Flashes a sphere texture at fixed screen positions. Each coroutine sets one flag, waits 0.1
 * seconds, then clears it. OnGUI draws the texture on every GUI pass for each flag that is still
 * set, so one started coroutine gives a flash of about 0.1 seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MapControllerSpheres : MonoBehaviour
{
    public bool DrawSphere1;
    public bool DrawSphere2;
    public bool DrawSphere2ARTIFACT;
    public bool DrawSphere3;

    public Texture Spheres;

    public virtual IEnumerator DrawSphere1Now()
    {
        DrawSphere1 = true;

        yield return new WaitForSeconds(0.1f);

        DrawSphere1 = false;
    }

    public virtual IEnumerator DrawSphere2Now()
    {
        DrawSphere2 = true;

        yield return new WaitForSeconds(0.1f);

        DrawSphere2 = false;
    }

    public virtual IEnumerator DrawSphere2NowARTIFACT()
    {
        DrawSphere2ARTIFACT = true;

        yield return new WaitForSeconds(0.1f);

        DrawSphere2ARTIFACT = false;
    }

    public virtual IEnumerator DrawSphere3Now()
    {
        DrawSphere3 = true;

        yield return new WaitForSeconds(0.1f);

        DrawSphere3 = false;
    }

    public virtual void OnGUI()
    {
        // A higher depth draws this GUI behind GUI from scripts with a lower depth.
        GUI.depth = 10;
        // Positions scale with the screen. At 1920x1080, sphere 1 sits near x 861, sphere 2 near x
        // 923 and sphere 3 near x 985, all at about y 318 and 60 pixels square.
        if (DrawSphere1) GUI.DrawTexture(new Rect(Screen.width / 2.23f, Screen.height / 3.4f, 60, 60), Spheres);
        if (DrawSphere2) GUI.DrawTexture(new Rect(Screen.width / 2.08f, Screen.height / 3.4f, 60, 60), Spheres);
        if (DrawSphere2ARTIFACT) GUI.DrawTexture(new Rect(Screen.width / 2.08f, Screen.height / 3.4f, 70, 70), Spheres);
        if (DrawSphere3) GUI.DrawTexture(new Rect(Screen.width / 1.95f, Screen.height / 3.4f, 60, 60), Spheres);
    }
}
