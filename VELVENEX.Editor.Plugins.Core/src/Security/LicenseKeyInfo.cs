/*
 * Plain container implementing ILicenseKeyInfo: seven settable auto-properties for key, version,
 * expiry, tax number, type, user limit and validity, with no checks.
 */
using System;
namespace VELVENEX.Editor.Plugins.Core.Security;

public class LicenseKeyInfo : ILicenseKeyInfo
{
	public string Key { get; set; }

	public string Version { get; set; }

	public DateTime ExpirationDate { get; set; }

	public string TaxNumber { get; set; }

	public int LicenseType { get; set; }

	public int UserLimit { get; set; }

	public bool IsValid { get; set; }
}
