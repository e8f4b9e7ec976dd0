using UnityEngine;

/// <summary>
/// NevMesh under another name.
/// </summary>
public class NevMeshInstan : NevMesh {
}
