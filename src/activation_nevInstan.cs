using UnityEngine;

/// <summary>
/// activation_nev under another name.
/// </summary>
public class activation_nevInstan : activation_nev {
}
