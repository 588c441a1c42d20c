/*
 * Holds one process-wide language value, starting at 1, read without an instance.
 */
using UnityEngine;
namespace Config
{
    public class Setting
    {
        public static int Language = 1;
    }
}
