/*
 * Marks an editor object as a member of a group: poradove_cislo is the group's number and
 * objekty the shared list of the group's objects. A copy, made by copy_object_skript under its
 * "docasny" holder after it raised the group counter, joins the new group number; the copy then
 * gives all members of that number one list.
 */
using System.Collections.Generic;
using UnityEngine;

public class group_skript : MonoBehaviour
{
	public List<GameObject> objekty = new List<GameObject>();
	public int poradove_cislo;

	void Awake()
	{
		if (transform.root.name == "docasny")
		{
			poradove_cislo = drag_camera_skript.poradove_cislo_group;
		}
	}
}
