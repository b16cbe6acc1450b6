using UnityEngine;

public class ProgressBarNoMask : MonoBehaviour
{
    public Transform bar;

    /// <summary>
    /// Sizes the bar to that fraction of its length.
    /// </summary>
    public void SetProgress(float progress)
    {
        bar.localScale = new Vector3(progress, 1f, 1f);
    }
}
