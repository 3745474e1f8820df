/*
 * Attachable component with no fields or methods, so it adds no behaviour.
 */
using System;
using UnityEngine;

[Serializable]
public class monsterPropertiesScript : MonoBehaviour
{
}
