/*
 * A component that exposes four public layout values for the inspector to set.
 */
using UnityEngine;
using ObdaFen;

public class MultiplePlayerDeleteConfirm : MonoBehaviour {

    public float _contentsHeight;

    public float _windowTop;

    public float _windowBottom;

    public Vector3 _titleLabelPos;
}
