// A stand-in for the Unity engine: an orthographic camera looking along z, and the UI slider.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public int pixelWidth = 800, pixelHeight = 600;

        // The camera on the object tagged MainCamera.
        public static Camera main
        {
            get
            {
                // This stub also returns a disabled camera; Unity returns only an enabled one
                // tagged MainCamera.
                foreach (Camera c in Engine.InScene<Camera>())
                    if (c.CompareTag("MainCamera")) return c;
                return null;
            }
        }

        Vector3 extent => new Vector3(2 * orthographicSize * pixelWidth / pixelHeight, 2 * orthographicSize, 1);

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            // Camera rotation is ignored here, unlike Unity, which applies it.
            Vector3 d = position - transform.position;
            return new Vector3(d.x / extent.x + 0.5f, d.y / extent.y + 0.5f, d.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position) =>
            transform.position + new Vector3((position.x - 0.5f) * extent.x, (position.y - 0.5f) * extent.y, position.z);

        public Vector3 ScreenToWorldPoint(Vector3 position) =>
            ViewportToWorldPoint(new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z));
    }
}

namespace UnityEngine.UI
{
    public class Slider : Component
    {
        public float minValue = 0, maxValue = 1;
        float current;

        // Always held between minValue and maxValue.
        public float value
        {
            get => current;
            set => current = Math.Clamp(value, minValue, maxValue);
        }
    }
}
