/*
 * Holds a requested image width and height with flags for resizing-and-saving or cancelling, and
 * compares two values field by field.
 */
using System;

namespace VELVENEX.Project
{
	public struct EditorImageProperty
	{
		public int Width { get; set; }
		public int Height { get; set; }
		public bool DoResizeAndSave { get; set; }
		public bool Cancel { get; set; }

		public static EditorImageProperty Empty
		{
			get
			{
				// A cancelled request with zero size and no resize; a value equals Empty only when
				// all four fields match these.
				return new EditorImageProperty() { Cancel = true, DoResizeAndSave = false, Height = 0, Width = 0 };
			}
		}

		public static bool operator ==(EditorImageProperty obj1, EditorImageProperty obj2)
		{
			return obj1.Equals(obj2);
		}
		public static bool operator !=(EditorImageProperty obj1, EditorImageProperty obj2)
		{
			return !obj1.Equals(obj2);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			// Null or any other type gives false before the cast.
			if (!(obj is EditorImageProperty)) { return false; }

			return Equals((EditorImageProperty)obj);
		}

		private bool Equals(EditorImageProperty obj)
		{
			// Order-independent: all four fields must match.
			return Cancel == obj.Cancel &&
				DoResizeAndSave == obj.DoResizeAndSave &&
				Height == obj.Height &&
				Width == obj.Width;
		}
	}
}
