/*
 * Animates a ring of 24 lights as a chasing comet on a fixed 0.06-second step. Each step lights
 * the next index at full alpha and dims the light two places behind to half alpha. The light
 * behind that one goes back to the unlit sprite. DelayTime_Chk and DelayTime_Zero share NowTimer
 * as the step clock.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Ani_RunLight : MonoBehaviour
{
    public Image[] R_Light;

    public Sprite[] Tx_Spr;

    private int R_inx;

    private int R_inx01;

    private int R_inx02;

    private float NowTimer;

    /// <summary>
    /// R_inx01 ends at -2, so the trailing light starts dimming only on the third step. For
    /// example, at step 3 the lead is 3, light 1 is half-lit and light 0 is off.
    /// </summary>
    public virtual void Start()
    {
        R_inx = 0;
        R_inx01 = -1;
        R_inx01 = -2;
        DelayTime_Zero();
        R_Light[R_inx].sprite = Tx_Spr[1];
    }

    public virtual void Update()
    {
        if (!DelayTime_Chk(0.06f))
        {
            return;
        }
        DelayTime_Zero();
        R_inx++;
        // Wraps at 24, so R_Light needs at least 24 entries and Tx_Spr needs at least 2.
        if (R_inx == 24)
        {
            R_inx = 0;
        }
        R_Light[R_inx].sprite = Tx_Spr[1];
        float a = 1f;
        Color color = R_Light[R_inx].color;
        color.a = a;
        R_Light[R_inx].color = color;
        R_inx01++;
        if (R_inx01 > 0)
        {
            R_Light[R_inx01 - 1].sprite = Tx_Spr[0];
            float a3 = 1f;
            Color color5 = R_Light[R_inx01 - 1].color;
            color5.a = a3;
            R_Light[R_inx01 - 1].color = color5;
            // The trail wraps after clearing index 23, then half-lights index 0.
            if (R_inx01 == 24)
            {
                R_inx01 = 0;
            }
            R_Light[R_inx01].sprite = Tx_Spr[1];
            float a5 = 0.5f;
            Color color2 = R_Light[R_inx01].color;
            color2.a = a5;
            R_Light[R_inx01].color = color2;
        }
    }

    /// <summary>
    /// Passes only once strictly more than _time seconds have gone by since the last reset. The
    /// animation therefore advances at most one step per frame.
    /// </summary>
    public virtual bool DelayTime_Chk(float _time)
    {
        if (!(Time.time > NowTimer + _time))
        {
            return false;
        }
        return true;
    }

    public virtual void DelayTime_Zero()
    {
        NowTimer = Time.time;
    }
}
