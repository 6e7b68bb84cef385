/*
 * Declares an empty class marked serializable, with no members.
 */
using System;

namespace AlneZo
{
    [Serializable]
    public class PhoenixGetKey
    {
    }
}
