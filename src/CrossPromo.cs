using UnityEngine;

/// <summary>
/// Sits on the root of the ZalrefenCrossPromo prefab, which starts inactive; its child is the house
/// cross-promotion panel.
/// </summary>
public class CrossPromo : MonoBehaviour
{
    public void showZalrefenAds()
    {
        gameObject.SetActive(true);
    }
}
