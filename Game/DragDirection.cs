/// <summary>
/// Drag state of the fight input.
/// </summary>
public enum DragDirection
{
    EnDrag,
    EnRestore,
}
