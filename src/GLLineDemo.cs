/// <summary>
/// Draws a red line after each camera render, from a stored start point to the current mouse
/// position. Both points are divided by the screen size so they fit the 0-to-1 orthographic
/// projection set by GL.LoadOrtho. Update samples the mouse every frame, and pressing Space moves
/// the start point there. Until then the start point is the default origin, the bottom-left corner.
/// With no material assigned, it logs an error and draws nothing.
/// </summary>
public class GLLineDemo : UnityEngine.MonoBehaviour {
    public UnityEngine.Material mat;

    private UnityEngine.Vector3 startVertex;

    private UnityEngine.Vector3 mousePos;

    public GLLineDemo() {
    }

    private void Update() {
        mousePos = UnityEngine.Input.mousePosition;
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Space)) {
            startVertex = new UnityEngine.Vector3(mousePos.x / UnityEngine.Screen.width, mousePos.y / UnityEngine.Screen.height, 0);
        }
    }

    private void OnPostRender() {
        if (!mat) {
            UnityEngine.Debug.LogError("Please Assign a material on the inspector");
            return;
        }
        UnityEngine.GL.PushMatrix();
        mat.SetPass(0);
        UnityEngine.GL.LoadOrtho(); // Sets an ortho projection
        UnityEngine.GL.Begin(UnityEngine.GL.LINES);
        UnityEngine.GL.Color(UnityEngine.Color.red);
        UnityEngine.GL.Vertex(startVertex);
        UnityEngine.GL.Vertex(new UnityEngine.Vector3(mousePos.x / UnityEngine.Screen.width, mousePos.y / UnityEngine.Screen.height, 0));
        UnityEngine.GL.End();
        UnityEngine.GL.PopMatrix();
    }

    private void Example() {
        startVertex = new UnityEngine.Vector3(0, 0, 0);
    }
}
