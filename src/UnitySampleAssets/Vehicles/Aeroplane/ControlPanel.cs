/*
 * Each physics step, collects the controls whose keys are held into a PressedKeyCode array and
 * raises KeyPressed with it. The cast turns index i of Keys into enum value i, so holding Space
 * and D gives SpeedUpPressed and RightPressed, in Keys order. Keys and the enum must keep the same
 * order, and a new key needs a new member at the same index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnitySampleAssets.Vehicles.Aeroplane
{
    // In the order of ControlPanel.Keys.
    public enum PressedKeyCode
    {
        SpeedUpPressed,
        SpeedDownPressed,
        ForwardPressed,
        BackPressed,
        LeftPressed,
        RightPressed,
        TurnLeftPressed,
        TurnRightPressed
    }

    public class ControlPanel : MonoBehaviour
    {
        private static readonly KeyCode[] Keys = { KeyCode.Space, KeyCode.LeftShift, KeyCode.W, KeyCode.S, KeyCode.A, KeyCode.D, KeyCode.Q, KeyCode.E };

        public event Action<PressedKeyCode[]> KeyPressed;

        void FixedUpdate()
        {
            // Raised every step, also with no key held, so that the helicopter's axes decay.
            List<PressedKeyCode> pressed = new List<PressedKeyCode>();
            for (int i = 0; i < Keys.Length; i++)
            {
                if (Input.GetKey(Keys[i]))
                {
                    pressed.Add((PressedKeyCode)i);
                }
            }
            if (KeyPressed != null)
            {
                KeyPressed(pressed.ToArray());
            }
        }
    }
}
