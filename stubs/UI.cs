// Stand-in for Unity's UI types the scripts use: RectTransform, RectTransformUtility and Canvas (UnityEngine),
// Image and Scrollbar (UnityEngine.UI). They hold their values; nothing is drawn or laid out.
namespace UnityEngine
{
    /// <summary>The transform of a UI object. Anchors and pivot are not modelled: the anchors sit at the
    /// parent's pivot, so anchoredPosition is the x and y of localPosition.</summary>
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100f, 100f);

        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }

    public static class RectTransformUtility
    {
        /// <summary>Where the screen point meets the rect's plane, in the rect's local space. The point is cast
        /// along the camera's view (from the camera's orthographic projection), or straight into the screen
        /// when cam is null (a screen-space overlay canvas, whose world units are pixels). False when the
        /// plane is edge-on to the cast.</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            Vector3 origin, direction;
            if (cam == null)
            {
                origin = new Vector3(screenPoint.x, screenPoint.y, 0f);
                direction = Vector3.forward;
            }
            else
            {
                origin = cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, 0f));
                direction = cam.transform.forward;
            }
            Vector3 normal = rect.rotation * Vector3.forward;
            float facing = Vector3.Dot(direction, normal);
            if (Mathf.Abs(facing) < 1e-6f) return false;
            float along = Vector3.Dot(rect.position - origin, normal) / facing;
            Vector3 hit = origin + direction * along;
            Vector3 local = rect.InverseTransformPoint(hit);
            localPoint = new Vector2(local.x, local.y);
            return true;
        }
    }

    public class Canvas : Behaviour
    {
        /// <summary>The camera of a screen-space-camera or world-space canvas; null for an overlay canvas.</summary>
        public Camera worldCamera;

        /// <summary>The canvas update: a root overlay canvas drives its RectTransform to cover the screen (its
        /// world units are pixels), so what a script wrote there is undone, as in Unity.</summary>
        internal static void DriveRoots()
        {
            foreach (Canvas canvas in Engine.Live<Canvas>())
            {
                RectTransform rect = canvas.transform as RectTransform;
                if (rect == null || rect.parent != null || canvas.worldCamera != null) continue;
                rect.localPosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
                rect.localRotation = Quaternion.identity;
                rect.localScale = new Vector3(1f, 1f, 1f);
                rect.sizeDelta = new Vector2(Screen.width, Screen.height);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        float fill = 1f;

        public Sprite sprite;
        public Color color = new Color(1f, 1f, 1f, 1f);

        /// <summary>The shown part of a filled image, 0 to 1.</summary>
        public float fillAmount
        {
            get { return fill; }
            set { fill = Mathf.Clamp01(value); }
        }
    }

    public class Scrollbar : MonoBehaviour
    {
        float position;

        /// <summary>The handle's position, 0 to 1.</summary>
        public float value
        {
            get { return position; }
            set { position = Mathf.Clamp01(value); }
        }
    }
}
