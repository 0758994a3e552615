using UnityEngine;

public partial class matchControlScript : MonoBehaviour
{
}
