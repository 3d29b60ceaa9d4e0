/*
 * Holds the resource name basketball as a static, reassignable string.
 */
using UnityEngine;

public class ResourcePath
{
    public static string basketball="basketball";
}
