/*
 * String constants for GameObject tags, including Unity's default Untagged tag.
 */
using UnityEngine;

public class TagType
{
    public static string UnTagged = "Untagged";
    public static string Ground = "Ground";
    public static string Stain = "Stain";
}
