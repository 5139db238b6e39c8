using UnityEngine;

/// <summary>
/// ScaleBtnEffect under the name the scene controllers add.
/// </summary>
public class ButtonEffect : ScaleBtnEffect {
}
