/*
 * Empty serializable class; it has no fields to save.
 */
using System;

[Serializable]
public class Save
{
}
