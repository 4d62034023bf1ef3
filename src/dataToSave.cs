/*
 * Groups integer counters, boolean flags and one DateTime in a class marked Serializable, so its
 * public fields can be serialized together.
 */
using UnityEngine;

[System.Serializable]
class dataToSave
{
	public int puntuacionMaxima;
	public int videos;
	public int monedas;
	public int hours;
	public int minutes;
	public int seconds;
	public int totalSeconds;
	/// <summary>
	/// Unassigned flags default to false.
	/// </summary>
	public bool galery2;
	public bool galery3;
	public bool galery4;
	public bool galery5;
	public bool galery6;
	public bool galery7;
	public bool robosword;
	public bool robotipo;
	public bool timeActive;
	public bool ranaC2;
	public System.DateTime tiempo;

}
