using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;
namespace VELVENEX.Editor.SpellCheck.Properties;

/// <summary>
/// The part's embedded files: the Polish affix and dictionary files (Debian's hunspell-pl) and the native Hunspell
/// libraries (empty placeholders: not in the first commit).
/// </summary>
[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
[CompilerGenerated]
[DebuggerNonUserCode]
internal class Resources
{
	private static ResourceManager resourceMan;

	private static CultureInfo resourceCulture;

	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal static ResourceManager ResourceManager
	{
		get
		{
			if (resourceMan == null)
			{
				ResourceManager temp = new ResourceManager("VELVENEX.Editor.SpellCheck.Properties.Resources", typeof(Resources).Assembly);
				resourceMan = temp;
			}
			return resourceMan;
		}
	}

	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal static CultureInfo Culture
	{
		get
		{
			return resourceCulture;
		}
		set
		{
			resourceCulture = value;
		}
	}

	internal static byte[] AFF
	{
		get
		{
			object obj = ResourceManager.GetObject("AFF", resourceCulture);
			return (byte[])obj;
		}
	}

	internal static string Dictionary
	{
		get
		{
			return ResourceManager.GetString("Dictionary", resourceCulture);
		}
	}

	internal static byte[] Hunspellx64
	{
		get
		{
			object obj = ResourceManager.GetObject("Hunspellx64", resourceCulture);
			return (byte[])obj;
		}
	}

	internal static byte[] Hunspellx86
	{
		get
		{
			object obj = ResourceManager.GetObject("Hunspellx86", resourceCulture);
			return (byte[])obj;
		}
	}

	internal Resources()
	{
	}
}
