/*
 * Shows scope magnification by mapping the slider's 0–1 value from 1x up to a maximum derived in
 * Start from the gun's zoom.
 */
using UnityEngine;

public class zoom_lebel : MonoBehaviour {
    public UISlider slider_script;
    public UILabel label_of_zoom;

    private int max_zoom_value;

    private void Start() {
        int gun_zoom;
        GunsModel gun_model = Singleton<WeaponsController>.Instance.GetGunModel();
        if (gun_model != null) {
            gun_zoom = gun_model.GetGunZoom();
        } else {
            gun_zoom = 31;
        }
        gun_zoom /= 31;
        int field_of_view = 40 + (gun_zoom - 1) * 3;
        int zoom_steps = 60 - field_of_view;
        zoom_steps /= 3;
        // Integer division throughout: zoom 31 gives field of view 40, 20/3 = 6 steps, maximum 3;
        // zoom 62 gives 43, 5, maximum 4.
        max_zoom_value = 3 - zoom_steps + 6;
    }

    private void Update() {
        float zoom_value = 1 + slider_script.value * (max_zoom_value - 1);

        label_of_zoom.text = zoom_value.ToString("0") + "[FF0000]x[-]";
    }
}
