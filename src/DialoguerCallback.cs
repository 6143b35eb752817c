/*
 * Declares a parameterless callback delegate that returns nothing.
 */
using UnityEngine;

public delegate void DialoguerCallback();
