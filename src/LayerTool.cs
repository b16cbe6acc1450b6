using UnityEngine;

public class LayerTool
{
    /// <summary>
    /// Sets the layer of the object and of everything below it.
    /// </summary>
    public static void ChangeGameObjLayer(Transform trans, int layer)
    {
        trans.gameObject.layer = layer;
        for (int i = 0; i < trans.childCount; i++)
        {
            ChangeGameObjLayer(trans.GetChild(i), layer);
        }
    }
}
