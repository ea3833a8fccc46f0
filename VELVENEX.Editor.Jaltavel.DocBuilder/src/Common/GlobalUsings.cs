// Joins VELVENEX.Editor.Jaltavel.DocBuilder to ElementNameAttribute and the System extension
// methods, which live in Solmeren.Common.
global using Solmeren.Common.Attributes;
global using System;
global using System.Xml.Linq;
