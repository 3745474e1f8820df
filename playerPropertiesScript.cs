/*
 * Defines an empty component that holds no fields and no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class playerPropertiesScript : MonoBehaviour {
}
