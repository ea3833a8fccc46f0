// Joins 048 to ElementNameAttribute and the System extension methods, which live in 001.
global using Solmeren.Common.Attributes;
global using System;
global using System.Xml.Linq;
