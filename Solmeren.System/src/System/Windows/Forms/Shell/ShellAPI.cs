using System.Runtime.InteropServices;

namespace System.Windows.Forms.Shell
{
    #region Network

    /// <summary>
    /// Specifies the scope of an enumeration.
    /// </summary>
    public enum ResourceScope : int
    {
        /// <summary>
        /// Enumerate currently connected resources.
        /// </summary>
        RESOURCE_CONNECTED = 0x00000001,

        /// <summary>
        /// Enumerate all resources on the network (either connected or not). When this value used, 
        /// the ResourceUsage has to be used to obtain only servers and/or sharepoints.
        /// </summary>
        RESOURCE_GLOBALNET = 0x00000002,

        /// <summary>
        /// Enumerate remembered (persistent) connections.
        /// </summary>
        RESOURCE_REMEMBERED = 0x00000003,

        /// <summary>
        /// Enumerate recently used connections.
        /// </summary>
        RESOURCE_RECENT = 0x00000004,

        /// <summary>
        /// Enumerate resources in a container (see ResourceUsageContainer). 
        /// For enumeration of members of a network neighborhood, this value has to be used.
        /// </summary>
        RESOURCE_CONTEXT = 0x00000005
    }


    /// <summary>
    /// Specifies the type of resource to request - disk resources, print resources, or both.
    /// </summary>
    public enum ResourceType : int
    {
        /// <summary>
        /// All resources.
        /// </summary>
        RESOURCETYPE_ANY = 0,

        /// <summary>
        ///  Disk resources.
        /// </summary>
        RESOURCETYPE_DISK = 1,

        /// <summary>
        /// Print resources.
        /// </summary>
        RESOURCETYPE_PRINT = 2,

        /// <summary>
        /// Reserved.
        /// </summary>
        RESOURCETYPE_RESERVED = 3
    }


    /// <summary>
    /// Specifies how to display NetResource names in a user interface.
    /// </summary>
    public enum ResourceDisplayType : int
    {
        /// <summary>
        /// The default.
        /// </summary>
        RESOURCEDISPLAYTYPE_GENERIC = 0x00000000,

        /// <summary>
        /// The logical group of network servers.
        /// </summary>
        RESOURCEDISPLAYTYPE_DOMAIN = 0x00000001,

        /// <summary>
        /// Server name, without sharepoints.
        /// </summary>
        RESOURCEDISPLAYTYPE_SERVER = 0x00000002,

        /// <summary>
        /// A sharepoint name.
        /// </summary>
        RESOURCEDISPLAYTYPE_SHARE = 0x00000003,

        /// <summary>
        /// A file resource.
        /// </summary>
        RESOURCEDISPLAYTYPE_FILE = 0x00000004,

        /// <summary>
        /// A group resource.
        /// </summary>
        RESOURCEDISPLAYTYPE_GROUP = 0x00000005,

        /// <summary>
        /// A network.
        /// </summary>
        RESOURCEDISPLAYTYPE_NETWORK = 0x00000006,

        /// <summary>
        /// A root.
        /// </summary>
        RESOURCEDISPLAYTYPE_ROOT = 0x00000007,

        /// <summary>
        /// These numbers are passed to and read from the native network API as they stand, so they
        /// must not be renumbered.
        /// </summary>
        RESOURCEDISPLAYTYPE_SHAREADMIN = 0x00000008,

        RESOURCEDISPLAYTYPE_DIRECTORY = 0x00000009,

        /// <summary>
        /// A tree structure.
        /// </summary>
        RESOURCEDISPLAYTYPE_TREE = 0x0000000a,

        RESOURCEDISPLAYTYPE_NDSCONTAINER = 0x0000000b
    }

    /// <summary>
    /// Specifies how the depicted resource is legally used. 
    /// The flags define image attributes, such as the way a 
    /// resource name is displayed in user interface, etc.
    /// </summary>
    public enum ResourceUsage : int
    {
        /// <summary>
        /// Specifies that the resource is a connectable resource, meaning that it can be passed 
        /// to WNetAddConnection() to make a network connection. When this value is specified, 
        /// RESOURCEUSAGE_CONTAINER won't be returned.Used only with RESOURCE_GLOBALNET requests.
        /// </summary>
        RESOURCEUSAGE_CONNECTABLE = 0x00000001,

        /// <summary>
        /// Specifies that the resource is a container, meaning that it can have other resources, 
        /// but can't be passed to WNetAddConnection(). Used only with RESOURCE_GLOBALNET calls.
        /// </summary>
        RESOURCEUSAGE_CONTAINER = 0x00000002,

        /// <summary>
        /// Specifies that the resource cannot have a local device name. 
        /// A application should connect to this resource using providerName field.
        /// </summary>
        RESOURCEUSAGE_NOLOCALDEVICE = 0x00000004,

        /// <summary>
        /// Resource is a sibling. Used only with RESOURCE_CONTEXT.
        /// </summary>
        RESOURCEUSAGE_SIBLING = 0x00000008,

        /// <summary>
        /// Bit flag. RESOURCEUSAGE_ALL below is 0x01 | 0x02 | 0x10 = 0x13, so NOLOCALDEVICE and
        /// SIBLING are not part of it.
        /// </summary>
        RESOURCEUSAGE_ATTACHED = 0x00000010,

        /// <summary>
        /// This value is a combination of RESOURCEUSAGE_CONNECTABLE, RESOURCEUSAGE_CONTAINER and RESOURCEUSAGE_ATTACHED.
        /// </summary>
        RESOURCEUSAGE_ALL = (RESOURCEUSAGE_CONNECTABLE | RESOURCEUSAGE_CONTAINER | RESOURCEUSAGE_ATTACHED),
    }


    #endregion

    #region Recycle Bin
    
    /// <summary>
    /// Default packing starts both 64-bit fields on an 8-byte boundary, as the 64-bit shell does, so
    /// Marshal.SizeOf gives 4 + 4 (padding) + 8 + 8 = 24 bytes. Field order and types must follow the
    /// native layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SHQUERYRBINFO
    {
        /// <summary>
        /// Set by the caller to the structure size before the query; the two fields below are
        /// filled in by the shell.
        /// </summary>
        public uint cbSize;
        /// <summary>
        /// Total size of the items, in bytes.
        /// </summary>
        public ulong i64Size;
        /// <summary>
        /// Number of items.
        /// </summary>
        public ulong i64NumItems;
    }
    #endregion
}
