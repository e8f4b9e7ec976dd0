using UnityEngine;

public class NevMeshInstan : MonoBehaviour {
}
