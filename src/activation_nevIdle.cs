using UnityEngine;

public class activation_nevIdle : MonoBehaviour {
}
