/*
 * Fixes the main camera's aspect ratio and the screen orientation once in Awake, based on the
 * ScreenMode chosen in the Inspector. After that, each frame, Escape shows or hides an optional
 * dialog. Every HORIZONTAL mode pairs a width-over-height aspect with LandscapeLeft, and every
 * VERTICAL mode pairs the inverse ratio with Portrait.
 */
using UnityEngine;

// we should set screen size to portrait but export to landscape (rotation left -90 degree)
public class CameraUtility : MonoBehaviour
{
    public enum ScreenMode
    {
        HORIZONTAL_16_9,
        VERTICAL_16_9,
        HORIZONTAL_16_10,
        VERTICAL_16_10,
        HORIZONTAL_4_3,
        VERTICAL_4_3,
        HORIZONTAL_800_480,
        VERTICAL_800_480,
    }

    /// <summary>
    /// Read only in Awake, so changing it at runtime does not re-apply the aspect or orientation.
    /// </summary>
    public ScreenMode screenMode;
    public GameObject dialog;

    void Awake()
    {
        // Each case writes the aspect and the orientation together; for example, VERTICAL_800_480
        // gives 480/800 = 0.6 and Portrait.
        switch (screenMode)
        {
            case ScreenMode.HORIZONTAL_16_10:
                Camera.main.aspect = 16f / 10f;
                Screen.orientation = ScreenOrientation.LandscapeLeft;
                break;
            case ScreenMode.VERTICAL_16_10:
                Camera.main.aspect = 10f / 16f;
                Screen.orientation = ScreenOrientation.Portrait;
                break;

            case ScreenMode.HORIZONTAL_16_9:
                Camera.main.aspect = 16f / 9f;
                Screen.orientation = ScreenOrientation.LandscapeLeft;
                break;
            case ScreenMode.VERTICAL_16_9:
                Camera.main.aspect = 9f / 16f;
                Screen.orientation = ScreenOrientation.Portrait;
                break;

            case ScreenMode.HORIZONTAL_4_3:
                Camera.main.aspect = 4f / 3f;
                Screen.orientation = ScreenOrientation.LandscapeLeft;
                break;
            case ScreenMode.VERTICAL_4_3:
                Camera.main.aspect = 3f / 4f;
                Screen.orientation = ScreenOrientation.Portrait;
                break;

            case ScreenMode.HORIZONTAL_800_480:
                Camera.main.aspect = 800f / 480f;
                Screen.orientation = ScreenOrientation.LandscapeLeft;
                break;
            case ScreenMode.VERTICAL_800_480:
                Camera.main.aspect = 480f / 800f;
                Screen.orientation = ScreenOrientation.Portrait;
                break;
        }
    }

    void Update()
    {
        // esc to activate/deactivate
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // With a null dialog, Escape does nothing here; otherwise each press flips the
            // dialog's own active flag, so two presses restore the starting state.
            if (dialog != null)
            {
                if (dialog.activeSelf)
                    dialog.SetActive(false);
                else
                    dialog.SetActive(true);
            }
        }
    }
}
