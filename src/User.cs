/*
 * Declares an empty User class with no fields or methods.
 */
using UnityEngine;

public class User
{
}
