using UnityEngine;

public class NevMesh : MonoBehaviour {
}
