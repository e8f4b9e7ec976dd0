using UnityEngine;

public class activation_nevInstan : MonoBehaviour {
}
