// Stand-in for the mini-map asset: bl_MiniMap holds the object it follows; bl_MiniMapItem puts a
// marker for its object on the map and removes it on DestroyItem. Nothing is drawn.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
    public GameObject m_Target;
}

public class bl_MiniMapItem : MonoBehaviour
{
    private GameObject marker;

    private void Start()
    {
        marker = new GameObject(name + "Marker");
        bl_MiniMap map = FindObjectOfType<bl_MiniMap>();
        if (map != null)
        {
            marker.transform.parent = map.transform;
        }
    }

    /// <summary>
    /// Removes the map marker; the object that carries the item stays.
    /// </summary>
    public void DestroyItem(bool inmediate)
    {
        Destroy(marker);
    }
}
