/*
 * Caps the frame rate at start-up, then counts frames and, once at least half a second of real
 * time has passed, writes the measured frames per second into the attached GUIText.
 */
using System;
using UnityEngine;

[Serializable]
public class FPSCounter : MonoBehaviour
{
    private float oldTime;
    private int frame;

    private float frameRate;
    private float INTERVAL = 0.5f;

    public float FRAMERATE;
    public virtual void Awake()
    {
        // The cast truncates, so a FRAMERATE of 59.9 sets a cap of 59.
        Application.targetFrameRate = (int) FRAMERATE;
    }
    public virtual void Start()
    {
        oldTime = Time.realtimeSinceStartup;
    }
    public virtual void Update()
    {
        UpdateFPS();
    }
    public virtual void UpdateFPS()
    {
        frame++;
        float deltaTime = Time.realtimeSinceStartup - oldTime;
        if (!(deltaTime < INTERVAL))
        {
            // For example, 31 frames over 0.52 seconds gives about 59.6; deltaTime is at least
            // INTERVAL here, so it is never zero.
            frameRate = frame/deltaTime;
            oldTime = Time.realtimeSinceStartup;
            frame = 0;
            gameObject.guiText.text = string.Empty + frameRate;
        }
    }
}
