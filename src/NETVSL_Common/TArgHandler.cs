/*
 * Parses an argument string of space-separated key=value pairs into an ordered list and looks
 * values up by key. ParseArgs runs a per-character state machine over ps_None, ps_InKey,
 * ps_AfterKey and ps_InVal. It uppercases keys, keeps the case of values, accepts double-quoted
 * values containing spaces, and stores a bare key with an empty value. ParseArgs must run before
 * the lookup methods, which read the list it rebuilds, and each call discards the previous result.
 */
namespace NETVSL_Common {

    using System.Collections;


    class TArgHandler {

        //.....................................................

        private enum TParseStep { ps_None = 1, ps_InKey, ps_AfterKey, ps_InVal }

        class TParseState {
            public TParseStep ParseStep;
            public string Key;
            public string Item;
            public bool Quoted;
        }

        class TListItem {
            public string Key;
            public string Value;
        }

        /// <summary>
        /// Holds TListItem entries in input order. Duplicate keys are all kept.
        /// </summary>
        private ArrayList AList;

        //.....................................................

        public TArgHandler() {
            AList = new ArrayList();
        }//TArgHandler

        /// <summary>
        /// Clears key and value and returns to ps_None, ready for the next pair.
        /// </summary>
        private void ParseState_Reset(ref TParseState ParseState) {
            ParseState.Key = "";
            ParseState.Item = "";
            ParseState.ParseStep = TParseStep.ps_None;
            ParseState.Quoted = false;
        }//ParseState_Reset()

        /// <summary>
        /// Stores the current key and value, then resets, so the next character starts a fresh
        /// pair.
        /// </summary>
        private void ParseState_Enlist(ref TParseState ParseState) {
            TListItem ListSlot = new TListItem();
            ListSlot.Key = ParseState.Key;
            ListSlot.Value = ParseState.Item;
            AList.Add(ListSlot);
            ParseState_Reset(ref ParseState);
        }//ParseState_Enlist()

        /// <summary>
        /// Trace of cmd=Win1_Open x="a b": ps_None reads c as key C, and ps_InKey builds CMD. The =
        /// moves to ps_AfterKey, W starts an unquoted value, and the space stores (CMD, Win1_Open).
        /// Then x starts key X, the = moves to ps_AfterKey, and the quote starts a quoted value
        /// that takes "a b" with its space until the closing quote stores it.
        /// </summary>
        public void ParseArgs(string ArgStr) {
            TParseState ParseState = new TParseState();
            char Ch;
            ParseState_Reset(ref ParseState);
            AList.Clear();
            string S = ArgStr;
            if (S == null) S = "";
            int Len = S.Length;
            // Starting at -1 and incrementing before reading visits indexes 0 to Len-1. An empty
            // string skips the loop entirely and yields no entries.
            int ParsePos = -1;
            Ch = ' ';
            while (ParsePos < (Len - 1)) {
                ParsePos++;
                Ch = S[ParsePos];

                switch (ParseState.ParseStep) {

                    case TParseStep.ps_None:
                        switch (Ch) {
                            // Spaces and slashes are skipped only between pairs; inside a key a
                            // slash becomes part of it.
                            case ' ': break;
                            case '/': break;
                            default:
                                ParseState.Key = "" + char.ToUpper(Ch);
                                ParseState.ParseStep = TParseStep.ps_InKey;
                                break;
                        }//switch (Ch)
                        break;

                    case TParseStep.ps_InKey:
                        switch (Ch) {
                            // A key followed by a space is stored with an empty value, so a flag
                            // such as /debug yields (DEBUG, "").
                            case ' ': ParseState_Enlist(ref ParseState); break;
                            case '=': ParseState.ParseStep = TParseStep.ps_AfterKey; break;
                            default: ParseState.Key = ParseState.Key + char.ToUpper(Ch); break;
                        }//switch (Ch)
                        break;

                    case TParseStep.ps_AfterKey:
                        switch (Ch) {
                            // Spaces between the equals sign and the value are dropped.
                            case ' ': break;
                            case '"':
                                ParseState.ParseStep = TParseStep.ps_InVal;
                                ParseState.Quoted = true;
                                break;
                            default:
                                ParseState.Item = ParseState.Item + Ch;
                                ParseState.ParseStep = TParseStep.ps_InVal;
                                ParseState.Quoted = false;
                                break;
                        }//switch (Ch)
                        break;

                    // In an unquoted value a quote is ordinary text. In a quoted value a space is
                    // kept and only the closing quote ends the value.
                    case TParseStep.ps_InVal:
                        switch (Ch) {
                            case ' ':
                                if (ParseState.Quoted)
                                    ParseState.Item = ParseState.Item + Ch;
                                else
                                    ParseState_Enlist(ref ParseState);
                                break;
                            case '"':
                                if (ParseState.Quoted)
                                    ParseState_Enlist(ref ParseState);
                                else
                                    ParseState.Item = ParseState.Item + Ch;
                                break;
                            default: ParseState.Item = ParseState.Item + Ch; break;
                        }//switch (Ch)
                        break;
                }//switch

            }//while
            // Flushes a pair cut off by the end of the string, such as a trailing key, a value
            // without a closing quote, or a key with nothing after its equals sign.
            if (ParseState.Key.Length > 0) ParseState_Enlist(ref ParseState);

        }//ParseArgs()

        public int ArgCount() {
            return AList.Count;
        }//ArgCount()

        /// <summary>
        /// Compares while ignoring case, so "cmd" finds the stored CMD. With duplicate keys the
        /// first match wins, and -1 means absent.
        /// </summary>
        public int FindIndex(string Key) {

            int Ix0;
            TListItem ListSlot;
            for (Ix0 = 0; Ix0 < ArgCount(); Ix0++) {
                ListSlot = (TListItem)AList[Ix0];
                if (string.Compare(Key, ListSlot.Key, true) == 0) return Ix0;
            }//for Ix0
            return -1;

        }//FindIndex()

        /// <summary>
        /// An index outside 0 to ArgCount()-1 yields an empty string instead of throwing.
        /// </summary>
        public string Keys(int Ix0) {
            string R = "";
            if (NETVSL_Util.WithinBounds(Ix0, 0, ArgCount() - 1)) {
                TListItem ListSlot = (TListItem)AList[Ix0];
                R = ListSlot.Key;
            }
            return R;
        }//Keys()

        public string Values(int Ix0) {
            string R = "";
            if (NETVSL_Util.WithinBounds(Ix0, 0, ArgCount() - 1)) {
                TListItem ListSlot = (TListItem)AList[Ix0];
                R = ListSlot.Value;
            }
            return R;
        }//Values()

        /// <summary>
        /// A missing key and a key with an empty value both return an empty string.
        /// </summary>
        public string FindValue(string Key) {
            string R = "";
            int Ix0 = FindIndex(Key);
            if (Ix0 != -1) R = Values(Ix0);
            return R;
        }//FindValue()

    }//TArgHandler

}//NETVSL_Common
