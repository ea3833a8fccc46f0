/*
 * Flags that select rectangle parts; each is a distinct power of two, so they can be combined.
 */
using System;

namespace VELVENEX.Editor.Core.Extensions
{
    [Flags]
    internal enum RectangleCoordinate
    {
        X = 2,
        Y = 4,
        WIDTH = 8,
        HEIGHT = 16,
    }
}
