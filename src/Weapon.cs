/*
 * Weapon states with explicit codes: UNARMED is 0 and RELAX is 8.
 */
using UnityEngine;

public enum Weapon
{
	UNARMED=0,
	RELAX=8
}
