// Stands in for the rope physics asset. Small working replacement: it keeps only the rope's
// current extension, held within 0..ExtensibleLength.
using UnityEngine;

public class UltimateRope : MonoBehaviour
{
    public enum ERopeExtensionMode
    {
        LinearExtensionIncrement
    }

    public float ExtensibleLength;
    public float m_fCurrentExtension;

    public void ExtendRope(ERopeExtensionMode mode, float amount)
    {
        m_fCurrentExtension = Mathf.Clamp(m_fCurrentExtension + amount, 0f, ExtensibleLength);
    }
}
