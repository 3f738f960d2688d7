/*
 * Marks an editor object as a member of a group: poradove_cislo is the group's number and
 * objekty the shared list of the group's objects (copy_object_skript renumbers and rebuilds them).
 */
using System.Collections.Generic;
using UnityEngine;

public class group_skript : MonoBehaviour
{
	public List<GameObject> objekty = new List<GameObject>();
	public int poradove_cislo;
}
