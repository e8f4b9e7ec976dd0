using UnityEngine;

/// <summary>
/// activation_nev under another name.
/// </summary>
public class activation_nevIdle : activation_nev {
}
