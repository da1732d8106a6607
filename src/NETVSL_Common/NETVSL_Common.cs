/*
 * Parses one argument string into an ordered list of key/value pairs and answers lookups on that
 * list. ParseArgs clears the list and walks the string one character at a time through a four-step
 * state machine. It builds an upper-cased key and a raw value in a shared parse state, which is
 * added to the list and reset each time a pair ends. ArgCount, Keys, Values and FindValue then
 * read the list, returning an empty string for bad indexes or unknown keys.
 */
using System;
using System.Collections;

namespace NETVSL_Common
{
	class TArgHandler
	{
		/// <summary>
		/// ps_None skips blanks and slashes before a key; ps_InKey collects key characters up to a
		/// blank or '='; ps_AfterKey skips blanks after '='; ps_InVal collects the value.
		/// </summary>
		enum TParseStep {ps_None = 1, ps_InKey = 2, ps_AfterKey = 3, ps_InVal = 4}
	
		class TParseState
		{
			public TParseStep ParseStep;
			public string Key;
			public string Item;
			public bool Quoted;
		}

		class TListItem
		{
			public string Key;
			public string Value;
		}
		
		ArrayList AList;
		
	public TArgHandler()
		{
		AList = new ArrayList();
		}
	void ParseState_Reset(ref TParseState ParseState)
		{
		ParseState.Key = "";
		ParseState.Item = "";
		ParseState.ParseStep = TParseStep.ps_None;
		ParseState.Quoted = false;
		}
	void ParseState_Enlist(ref TParseState ParseState)
		{
		TListItem ListItem = new TListItem();
		ListItem.Key = ParseState.Key;
		ListItem.Value = ParseState.Item;
		AList.Add(ListItem);
		// Resetting after each pair puts the next key back in ps_None with an empty key and value.
		ParseState_Reset(ref ParseState);
		}
	public void ParseArgs(string ArgStr)
		{
		TParseState ParseState = new TParseState();
		ParseState_Reset(ref ParseState);
		AList.Clear();
		
		char ACh;
		char PlusOneCh;
		
		// A null string is treated as empty, so it yields zero pairs.
		string LocalArgStr = ArgStr == null ? "" : ArgStr;
		int LStrLen = LocalArgStr.Length;
		int Ix0 = -1;
		ACh = ' ';
		while ( Ix0 < LStrLen - 1)
			{
			Ix0++;
			ACh = LocalArgStr[Ix0];		
			PlusOneCh = (Ix0 < LStrLen - 1) ? LocalArgStr[Ix0+1] : ' ';
			
			switch (ParseState.ParseStep)
				{
				case TParseStep.ps_None:
					switch (ACh)
						{
						case ' ':
						case '/':
							break;
						default:
							ParseState.Key = "" + char.ToUpper(ACh);
							ParseState.ParseStep = TParseStep.ps_InKey;
							break;
						}
					break;
				case TParseStep.ps_InKey:
					switch (ACh)
						{
						case ' ':
							// A key ended by a blank is stored with an empty value, so "/V /X"
							// gives V="" and X="".
							ParseState_Enlist(ref ParseState);
							break;
						case '=':
							ParseState.ParseStep = TParseStep.ps_AfterKey;
							break;
						default:
							ParseState.Key = ParseState.Key + char.ToUpper(ACh);
							break;
						}
					break;
				case TParseStep.ps_AfterKey:
					switch (ACh)
						{
						case ' ':
							break;
						case '"':
							ParseState.ParseStep = TParseStep.ps_InVal;
							ParseState.Quoted = true;
							break;
						default:
							ParseState.Item = ParseState.Item + ACh;
							ParseState.ParseStep = TParseStep.ps_InVal;
							ParseState.Quoted = false;
							break;
						}
					break;
				case TParseStep.ps_InVal:
					switch (ACh)
						{
						// Inside quotes a blank is kept and only the closing quote ends the value;
						// unquoted, a blank ends it and a quote is kept literally, so name="a b"
						// x=1 gives NAME=a b and X=1.
						case ' ':
							if (ParseState.Quoted)
								ParseState.Item = ParseState.Item + ACh;
							else
								ParseState_Enlist(ref ParseState);
							break;
						case '"':
							if (ParseState.Quoted)
								ParseState_Enlist(ref ParseState);
							else
								ParseState.Item = ParseState.Item + ACh;
							break;
						default:
							ParseState.Item = ParseState.Item + ACh;
							break;
						}
					break;
				}
			}
			
		// Flushes a pair still open at the end of the string; "K=" at the end stores K with an
		// empty value.
		if (ParseState.Key.Length > 0)
			ParseState_Enlist(ref ParseState);
		}
	public int ArgCount()
		{
		return AList.Count;
		}
	public int FindIndex(string Key)
	{
	int Ix0;
	for (Ix0 = 0; Ix0 < ArgCount(); Ix0++)
		{
		TListItem ListItem = (TListItem)AList[Ix0];
		// The match ignores case, and the first matching entry wins, so a later duplicate's value
		// is reachable only by index.
		if (String.Compare(Key, ListItem.Key, true) == 0)
			return Ix0;
		}
	
	return -1;
	}
	public string Keys(int Ix0)
	{
	string Result = "";
	if (NETVSL_Util.WithinBounds(Ix0, 0, ArgCount()-1))
		{
		TListItem ListItem = (TListItem) AList[Ix0];
		Result = ListItem.Key;
		}
	
	return Result;
	}
	public string Values(int Ix0)
	{
	string Result = "";
	if (NETVSL_Util.WithinBounds(Ix0, 0, ArgCount()-1))
		{
		TListItem ListItem = (TListItem) AList[Ix0];
		Result = ListItem.Value;
		}
	
	return Result;
	}
	public string FindValue(string Key)
	{
	string Result = "";
	int Ix = FindIndex(Key);
	// A missing key and a key with an empty value both give "".
	if (Ix != -1)
		Result = Values(Ix);
	
	return Result;
	}	
	}

	class NETVSL_Util
	{
	public NETVSL_Util()
		{
		}

	public static bool WithinBounds(int Test, int Lo, int Hi)
		{
		// Both bounds are inclusive; with an empty list Hi is -1, so every index fails.
		return (Test >= Lo && Test <= Hi);
		}	
	}
} // NameSpace NETVSL_Common
