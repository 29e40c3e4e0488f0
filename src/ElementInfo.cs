/*
 * Plain record linking a scene object, its matrix position and its mask grid.
 */
using UnityEngine;

public class ElementInfo
{
    public GameObject objInst;
    public Vector2 matrixPos;
    public MaskGrid maskGrid;
}
