/// <summary>
/// Exposes a Material field to the inspector; its Start and Update do nothing.
/// </summary>
public class LineDemo : UnityEngine.MonoBehaviour {
    public UnityEngine.Material Material;

    public LineDemo() {
    }

    private void Start() {
    }

    private void Update() {
    }
}
