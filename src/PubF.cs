/*
 * Static helpers for screen-scaled layout, repeating buttons, 1-based string slicing, time-string
 * parsing, device-keyed number encoding and texture compositing. The A methods scale values laid
 * out for a 960 by 640 screen to the size held in RunV. isButton keeps its press state in three
 * static fields, so every caller shares one press sequence across frames. getData and TimeToNumber
 * are built on the 1-based Mid, Left, Right, inStr and Len. gEncodeData and gDecodeData derive the
 * same keys from SystemInfo.deviceUniqueIdentifier and undo each other only for the same device
 * and lRndNo.
 */
using System;
using UnityEngine;

[System.Serializable]
public class PubF : MonoBehaviour
{
	/// <summary>
	/// Label of the last button hit; a different label restarts the repeat sequence.
	/// </summary>
	public static string gButLastStr;
	/// <summary>
	/// Sum of lTimeElapsed since that label was first hit, compared against the repeat thresholds.
	/// </summary>
	public static float gButInterval;
	/// <summary>
	/// Repeat stage 1 to 5; each stage fires once its threshold is passed, and stage 5 fires on
	/// every call.
	/// </summary>
	public static int gButStatus;
	/// <summary>
	/// Overwritten with the device identifier by each encode or decode call.
	/// </summary>
	public static string gDeviceID;

	public static float ATop(float lValue)
	{
		// Maps a y value on a 640-high layout to the current height: with height 768, 320 becomes
		// 384.
		return (RunV.gRunScreenHeight == 640 ? lValue : lValue / 640f * RunV.gRunScreenHeight);
	}

	public static float ALeft(float lValue)
	{
		// Same scaling for x against a 960-wide layout: with width 1280, 480 becomes 640.
		return (RunV.gRunScreenWidth == 960 ? lValue : lValue / 960f * RunV.gRunScreenWidth);
	}

	public static float AHeight(float lValue)
	{
		return (RunV.gRunScreenHeight == 640 ? lValue : lValue / 640f * RunV.gRunScreenHeight);
	}

	public static float AWidth(float lValue)
	{
		return (RunV.gRunScreenWidth == 960 ? lValue : lValue / 960f * RunV.gRunScreenWidth);
	}

	public static bool isButton(Rect lRect, float lMX, float lMY, string lButCurStr, float lTimeElapsed)
	{
		bool lButton = false;
		// Edges count as outside, so a point exactly on xMin or yMax misses.
		if ( !(lMX <= lRect.xMin) && !(lMX >= lRect.xMax) && !(lMY <= lRect.yMin) && !(lMY >= lRect.yMax) )
		{
			// A new label fires at once and restarts the timing.
			if ( gButLastStr != lButCurStr )
			{
				gButLastStr = lButCurStr;
				gButInterval = 0;
				gButStatus = 1;
				lButton = true;
			}
			else if ( gButStatus == 1 )
			{
				// Held on the same label, it fires again once the accumulated time passes 800,
				// then 1500, 2000 and 2300, one stage per firing, and after that on every call.
				if ( !(gButInterval <= 800) )
				{
					lButton = true;
					gButStatus = 2;
				}
			}
			else if ( gButStatus == 2 )
			{
				if ( !(gButInterval <= 1500) )
				{
					lButton = true;
					gButStatus = 3;
				}
			}
			else if ( gButStatus == 3 )
			{
				if ( !(gButInterval <= 2000) )
				{
					lButton = true;
					gButStatus = 4;
				}
			}
			else if ( gButStatus == 4 )
			{
				if ( !(gButInterval <= 2300) )
				{
					lButton = true;
					gButStatus = 5;
				}
			}
			else if ( gButStatus >= 5 )
			{
				lButton = true;
			}
			// Time accumulates only while the point is inside the rectangle.
			gButInterval = checked(gButInterval + lTimeElapsed);
		}
		return lButton;
	}

	/// <summary>
	/// Reads a fixed layout such as "01:23:45.6" by character position, ignoring characters 3, 6
	/// and 9: 1*60000 + 23*1000 + 45*10 + 6 = 83456. A string shorter than ten characters yields an
	/// empty Mid piece, and double.Parse throws on it.
	/// </summary>
	public static long TimeToNumber(string lTime)
	{
		long lMinutes = checked((long) (double.Parse(Mid(lTime, 1, 2)) * 60000));
		long lSeconds = checked((long) (double.Parse(Mid(lTime, 4, 2)) * 1000));
		int lHundredths = checked((int) (double.Parse(Mid(lTime, 7, 2)) * 10));
		int lLastDigit = checked((int) double.Parse(Mid(lTime, 10, 1)));
		return checked(lMinutes + lSeconds + lHundredths + lLastDigit);
	}

	/// <summary>
	/// Returns the point lDistance short of lSecondVec on the line from lFirstVec: from (0,0,0) to
	/// (10,0,0) with 3 it gives (7,0,0). Larger distances go past lFirstVec, and coincident points
	/// give NaN components from 0/0.
	/// </summary>
	public static Vector3 MovePointBetweenVector(Vector3 lFirstVec, Vector3 lSecondVec, long lDistance)
	{
		Vector3 lMoveVec = new Vector3();
		float lDist = Vector3.Distance(lFirstVec,lSecondVec);
		lMoveVec.x = (lSecondVec.x-lFirstVec.x)*(lDist-lDistance)/lDist+lFirstVec.x;
		lMoveVec.y = (lSecondVec.y-lFirstVec.y)*(lDist-lDistance)/lDist+lFirstVec.y;
		lMoveVec.z = (lSecondVec.z-lFirstVec.z)*(lDist-lDistance)/lDist+lFirstVec.z;
		return lMoveVec;
	}

	/// <summary>
	/// Returns the last lPos characters, clamped to the length; null or empty input gives an empty
	/// string.
	/// </summary>
	public static string Right(string lStr, int lPos)
	{
		string lResult = string.Empty;
		if ( lStr != null && lStr != string.Empty )
		{
			if ( lPos > lStr.Length )
			{
				lPos = lStr.Length;
			}
			if ( lStr.Length > 0 )
			{
				lResult = lStr.Substring(checked(lStr.Length-lPos), lPos);
			}
		}
		return lResult;
	}

	/// <summary>
	/// Returns the first lPos characters, with the same clamping and empty result as Right.
	/// </summary>
	public static string Left(string lStr, int lPos)
	{
		string lResult = string.Empty;
		if ( lStr != null && lStr != string.Empty )
		{
			if ( lPos > lStr.Length )
			{
				lPos = lStr.Length;
			}
			if ( lStr.Length > 0 )
			{
				lResult = lStr.Substring(0, lPos);
			}
		}
		return lResult;
	}

	/// <summary>
	/// Splits at the first delimiter into {before, after}: ("a,b,c", ",") gives {"a", "b,c"}. With
	/// no delimiter both parts are empty.
	/// </summary>
	public static string[] getData(string lData, string lDelimiter)
	{
		string lString = null;
		if ( inStr(lData,lDelimiter) > 0 )
		{
			lString = Left(lData,checked(inStr(lData,lDelimiter)-1));
			// Remainder length is the total length minus the delimiter's 1-based end: 5 - 2 - 0 =
			// 3 characters.
			lData = Right(lData,checked(Len(lData)-inStr(lData,lDelimiter)-(Len(lDelimiter)-1)));
		}
		else
		{
			lString = string.Empty;
			lData = string.Empty;
		}
		return new string[]{lString, lData};
	}

	/// <summary>
	/// Returns the 1-based position of the first match, or -1 when it is absent or either string is
	/// null or empty, so callers test for a value above zero.
	/// </summary>
	public static int inStr(string lStr, string lDelimiter)
	{
		int lPos = -1;
		if ( lStr != null && lDelimiter != null && lStr != string.Empty && lDelimiter != string.Empty )
		{
			lPos = lStr.IndexOf(lDelimiter);
			if ( lPos >= 0 )
			{
				lPos = checked(lPos + 1);
			}
		}
		return lPos;
	}

	public static int Len(string lStr)
	{
		int lLength = 0;
		if ( lStr != null && lStr != string.Empty )
		{
			lLength = lStr.Length;
		}
		return lLength;
	}

	/// <summary>
	/// Takes lNoofChar characters from the 1-based lStart, trimmed at the end: ("abcdef", 4, 5)
	/// gives "def". A start outside 1 to the length gives an empty string.
	/// </summary>
	public static string Mid(string lStr, int lStart, int lNoofChar)
	{
		string lResult = string.Empty;
		if ( lStr != null && lStr != string.Empty && lStart >= 1 && lStart <= lStr.Length )
		{
			if ( lNoofChar > checked(lStr.Length-lStart) )
			{
				lNoofChar = checked(lStr.Length-(lStart-1));
			}
			lResult = lStr.Substring(checked(lStart-1), lNoofChar);
		}
		return lResult;
	}

	/// <summary>
	/// Rounds to lDigit decimal places for 0 through 5 by scaling with a power of ten: (3.14159, 2)
	/// becomes 314.159, then 314, then 3.14.
	/// </summary>
	public static float Round(float lValue, int lDigit)
	{
		float lResult = lValue;
		float lFactor = 0;
		int lDigitCase = lDigit;
		if ( lDigitCase == 0 )
		{
			lFactor = 1;
		}
		else if ( lDigitCase == 1 )
		{
			lFactor = 10;
		}
		else if ( lDigitCase == 2 )
		{
			lFactor = 100;
		}
		else if ( lDigitCase == 3 )
		{
			lFactor = 1000;
		}
		else if ( lDigitCase == 4 )
		{
			lFactor = 10000;
		}
		else if ( lDigitCase == 5 )
		{
			lFactor = 100000;
		}
		lResult *= lFactor;
		lResult = Mathf.Round(lResult);
		lResult /= lFactor;
		return lResult;
	}

	/// <summary>
	/// Returns the character code of the first character; empty input throws.
	/// </summary>
	public static int Asc(string lStr)
	{
		char[] lChar = lStr.ToCharArray();
		return System.Convert.ToInt32(lChar[0]);
	}

	public static char Chr(int lAscii)
	{
		return System.Convert.ToChar(lAscii);
	}

	/// <summary>
	/// Encodes lData as gc + lData * d2 * (d3 + lRndNo), where gc is the code of the identifier's
	/// first character and d2, d3 are the last two decimal digits of the first and last characters'
	/// codes; a zero factor is skipped. With codes 97 and 102, lData 10 and lRndNo 3: 10*97 = 970,
	/// times 5 = 4850, plus 97 = 4947.
	/// </summary>
	public static string gEncodeData(long lData, int lRndNo)
	{
		int gc = default(int);
		int lDeviceStr = default(int);
		string lDeviceStr2 = null;
		long lDeviceStr3 = default(long);
		long lString2 = default(long);
		gDeviceID = SystemInfo.deviceUniqueIdentifier;
		gc = (int) (Asc(Mid(gDeviceID,1,1)));
		lDeviceStr = (int) (Asc(Mid(gDeviceID,gDeviceID.Length,1)));
		// Prefixing "0" and then keeping two characters yields the last two digits and pads
		// one-digit codes: 97 gives "97", 102 gives "02".
		lDeviceStr2 = (string) (Right("0" + gc.ToString(),2));
		lDeviceStr3 = checked((long) (double.Parse(Right("0" + lDeviceStr.ToString(),2))));
		lString2 = (long) (lData);
		if ( !(double.Parse(lDeviceStr2) <= 0) )
		{
			lString2 = checked((long) ((double) (lString2) * double.Parse(lDeviceStr2)));
		}
		if ( lDeviceStr3 > 0 )
		{
			lString2 = checked(lString2 * (lDeviceStr3 + lRndNo));
		}
		return (checked(gc + lString2)).ToString();
	}

	/// <summary>
	/// Undoes gEncodeData in reverse order: 4947 - 97 = 4850, divided by 5 = 970, divided by 97 =
	/// 10. A different device identifier or lRndNo gives a different number, and integer division
	/// drops any remainder.
	/// </summary>
	public static long gDecodeData(string lEncodeData, int lRndNo)
	{
		int gc = default(int);
		int lDeviceStr = default(int);
		string lDeviceStr2 = null;
		long lDeviceStr3 = default(long);
		long lData = default(long);
		gDeviceID = SystemInfo.deviceUniqueIdentifier;
		gc = (int) (Asc(Mid(gDeviceID,1,1)));
		lDeviceStr = (int) (Asc(Mid(gDeviceID,gDeviceID.Length,1)));
		lDeviceStr2 = (string) (Right("0" + gc.ToString(),2));
		lDeviceStr3 = checked((long) (double.Parse(Right("0" + lDeviceStr.ToString(),2))));
		lData = checked((long) (double.Parse(lEncodeData) - gc));
		if ( lDeviceStr3 > 0 )
		{
			lData = (long) (lData / checked(lDeviceStr3 + lRndNo));
		}
		if ( !(double.Parse(lDeviceStr2) <= 0) )
		{
			lData = checked((long) ((double) (lData) / double.Parse(lDeviceStr2)));
		}
		return lData;
	}

	/// <summary>
	/// Draws lTex2 onto lTex1 with its lower-left corner at (lLeft, lBottom). Opaque pixels replace
	/// the destination, partly transparent ones blend and leave it opaque, and fully transparent
	/// ones are skipped. Pixels past lTex1's right or top edge are left out. Nothing changes unless
	/// lTex1 has at least as many pixels as lTex2.
	/// </summary>
	public static Texture2D CombineTex(Texture2D lTex1, Texture2D lTex2, int lLeft, int lBottom)
	{
		int lSrcIdx = 0;
		int lDstIdx = 0;
		int lCol = 0;
		int lRow = 0;
		float lFr = 0;
		// GetPixels lists rows from the bottom, so the row index counts up from lBottom.
		Color[] lClrs1 = lTex1.GetPixels();
		Color[] lClrs2 = lTex2.GetPixels();
		if ( lClrs1.Length >= lClrs2.Length )
		{
			lRow = 0;
			while ( lRow < lTex2.height && lRow+lBottom < lTex1.height )
			{
				lCol = 0;
				while ( lCol < lTex2.width && lCol+lLeft < lTex1.width )
				{
					lSrcIdx = checked(lCol+lRow*lTex2.width);
					// With lTex1 100 wide, lLeft 10 and lBottom 5, source pixel (2, 3) lands at 2
					// + 10 + 8 * 100 = 812.
					lDstIdx = checked(lCol+lLeft+(lRow+lBottom)*lTex1.width);
					if ( lClrs2[lSrcIdx].a == 1 )
					{
						lClrs1[lDstIdx] = lClrs2[lSrcIdx];
					}
					else if ( !(lClrs2[lSrcIdx].a <= 0) )
					{
						// Alpha 0.25 keeps 75% of the destination colour and adds 25% of the
						// source.
						lFr = 1-lClrs2[lSrcIdx].a;
						lClrs1[lDstIdx].r = lClrs1[lDstIdx].r*lFr+lClrs2[lSrcIdx].r*lClrs2[lSrcIdx].a;
						lClrs1[lDstIdx].g = lClrs1[lDstIdx].g*lFr+lClrs2[lSrcIdx].g*lClrs2[lSrcIdx].a;
						lClrs1[lDstIdx].b = lClrs1[lDstIdx].b*lFr+lClrs2[lSrcIdx].b*lClrs2[lSrcIdx].a;
						lClrs1[lDstIdx].a = 1;
					}
					lCol = checked(lCol + 1);
				}
				lRow = checked(lRow + 1);
			}
			// Apply uploads the changed pixels; lTex1 is modified in place and also returned.
			lTex1.SetPixels(lClrs1);
			lTex1.Apply();
		}
		return lTex1;
	}
}
