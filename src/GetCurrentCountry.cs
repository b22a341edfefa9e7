/*
 * Declares a component with no fields or behaviour.
 */
using UnityEngine;
using SmartLocalization;

public class GetCurrentCountry : MonoBehaviour {
}
