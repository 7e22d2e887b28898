/*
 * Animates a material's emission colour each frame through four repeating phases, ramping a 0..255
 * level up and down and choosing per phase which channels it drives.
 */
using UnityEngine;


public class EffectsnN
{

    byte CNOWN;
    int maxEmissionN2;
    int SpeedEmissionNown2;

    int SpeedEmissionKN2 = 2875;
    int CNumn = 1;

    int SpeedEmissionN2 = 555;
    public EffectsnN() { }
 
    public void MatEmmisionN(Material MatLightingnN)
    {
        // The step is deltaTime times speed, truncated, so 0.02 s at 555 adds 11. At 255 the level
        // falls at 555 or 2555 depending on phase, and below 0 it rises at 2875 and the phase
        // advances, wrapping 4 to 1.
        SpeedEmissionNown2 = (int)(Time.deltaTime * SpeedEmissionN2);
        maxEmissionN2 += SpeedEmissionNown2;
        if (maxEmissionN2 < 0) {
            SpeedEmissionN2 = SpeedEmissionKN2;
            maxEmissionN2 = 0;
            CNumn++;  if (CNumn > 4) CNumn = 1;              }
        else if (maxEmissionN2 > 255)
        {
            if (CNumn % 2 == 1) SpeedEmissionN2 = -555; else SpeedEmissionN2 = -2555;
            maxEmissionN2 = 255;
        }
        // Maps the level 0..255 to 151..253.
        CNOWN = (byte)((int)(maxEmissionN2 / 255f * 102) + 151);

        if (CNumn == 1)       MatLightingnN.SetColor("_EmissionColor", new Color32((byte)maxEmissionN2, (byte)maxEmissionN2, CNOWN, 255));

        else if (CNumn == 2)  MatLightingnN.SetColor("_EmissionColor", new Color32(CNOWN, 0, 0, 255));

        else if (CNumn == 3)  MatLightingnN.SetColor("_EmissionColor", new Color32((byte)(maxEmissionN2), (byte)(maxEmissionN2) , CNOWN, 255));

        else if (CNumn == 4)  MatLightingnN.SetColor("_EmissionColor", new Color32(0, CNOWN , 0, 255));
    }



}
