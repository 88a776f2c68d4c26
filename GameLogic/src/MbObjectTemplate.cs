/*
 * An empty marker component; DisallowMultipleComponent limits each GameObject to one.
 */
using UnityEngine;

[DisallowMultipleComponent]
public class MbObjectTemplate : MonoBehaviour
{
}
