/*
 * Exception subtype whose three constructors pass an optional message and inner exception straight
 * to the base Exception.
 */
using System;
namespace VELVENEX.Editor.Plugins.Core.Security;

public class InvalidLicenseException : Exception
{
	public InvalidLicenseException()
	{
	}

	public InvalidLicenseException(string message)
		: base(message)
	{
	}

	public InvalidLicenseException(string message, Exception innerException)
		: base(message, innerException)
	{
	}
}
