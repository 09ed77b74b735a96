/*
 * Orders font families by their name strings with string.CompareTo, placing a family whose name is
 * null before any named family and treating two null names as equal.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

public sealed class FontFamilyComparer : IComparer<FontFamily>
{
	public FontFamilyComparer() {
	}

	public int Compare(FontFamily a, FontFamily b) {
		string aName = a.Name;
		string bName = b.Name;
		if (aName == null) {
			if (bName == null) {
				return 0;
			}
			else {
				return -1;
			}
		}
		else if (bName == null){
			return 1;
		}
		int ret = aName.CompareTo(bName);
		if (ret != 0) {
			return ret;
		}
		else {
			return aName.CompareTo(bName);
		}
	}
}
