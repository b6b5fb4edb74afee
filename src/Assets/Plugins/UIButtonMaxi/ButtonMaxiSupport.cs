// Reading the Maxi button's anim code strings ("0,1,2,...").
using UnityEngine;
using System.Collections;

public static class ButtonMaxiSupport
{
	//pos counts from 1; an item that is not there gives string.Empty
	public static string GetItemPos(string code, int pos)
	{
		if(code == null)
		{
			code = string.Empty;
		}

		string[] items = code.Split(',');
		if(pos < 1 || pos > items.Length)
		{
			return string.Empty;
		}

		return items[pos-1].Trim();
	}

	//As Split does: "" is one (empty) item
	public static int GetItemCount(string code)
	{
		if(code == null)
		{
			code = string.Empty;
		}

		return code.Split(',').Length;
	}

	//from..to, both included
	public static string CreateSequensialNumber(int from, int to)
	{
		string hasil = string.Empty;
		for(int i=from; i<=to; i++)
		{
			if(i != from)
			{
				hasil += ",";
			}
			hasil += i.ToString();
		}
		return hasil;
	}
}
