/*
 * Finds a registered Word automation ProgID of the form "Word.Application.N" and caches the first
 * match in a static field. GetVersion drives the search, checkVersion probes one ProgID, and
 * GetVersionNum turns an enum value into N.
 */
using Aspose.Words.Settings;
using System;
using System.Linq;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.Common
{
    internal static class WinWordUtils
    {
        private static MsWordVersion? Version;

        public static MsWordVersion? GetVersion()
        {
            if (Version != null)
            {
                return Version;
            }

            // The list is reversed so that the value declared last is probed first. When nothing
            // matches, null is returned and not cached, so the next call probes again.
            var versions = ((MsWordVersion[])Enum.GetValues(typeof(MsWordVersion))).ToList();
            versions.Reverse();
            foreach (var v in versions)
            {
                if (checkVersion(v))
                {
                    Version = v;
                    return v;
                }
            }

            return null;
        }

        private static bool checkVersion(MsWordVersion v)
        {
            try
            {
                if (Type.GetTypeFromProgID("Word.Application." + GetVersionNum(v)).IsNotNull())
                {
                    return true;
                }
            }
            catch { }
            return false;
        }

        private static int GetVersionNum(MsWordVersion version)
        {
            var versions = ((MsWordVersion[])Enum.GetValues(typeof(MsWordVersion))).ToList();
            // N starts at 9 for the first declared value and goes up by one per position, so the
            // third value gives 11.
            int num = 9;
            foreach (var v in versions)
            {
                if (v == version)
                {
                    break;
                }
                num += 1;
            }

            return num;
        }
    }
}
