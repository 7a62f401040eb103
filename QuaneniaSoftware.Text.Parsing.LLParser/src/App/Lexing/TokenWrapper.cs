/*
 * Presents an existing IToken through a MarshalByRefObject, so callers in another application
 * domain get a proxy that calls back into this object rather than a copy. Every member forwards to
 * the wrapped token. Several are explicit IToken implementations, reachable only through the
 * interface, and setting Length changes the wrapped token itself.
 */
namespace App.Lexing
{
    using QuaneniaSoftware.Text;
    using QuaneniaSoftware.Text.Lexing;
    using Localization;
    using System;

    internal partial class TokenWrapper
      : MarshalByRefObject
      , IToken
    {
        /// <summary>
        /// Set in the constructor, which rejects null.
        /// </summary>
        private IToken token;

        public TokenWrapper(IToken token)
        {
            // A null token throws here, so the members below can forward without checks.
            if (token == null)
                throw new ArgumentNullException(ResourceStore.LoadString(2186));
            this.token = token;
        }
        public bool Contains(int offset)
        {
            return token.Contains(offset);
        }
        bool IToken.Contains(TextPosition position)
        {
            return token.Contains(position);
        }
        public int EndOffset
        {
            get
            {
                return token.EndOffset;
            }
        }
        TextPosition IToken.EndPosition
        {
            get
            {
                return token.EndPosition;
            }
        }
        public int Id
        {
            get
            {
                return token.Id;
            }
        }
        public string Key
        {
            get
            {
                return token.Key;
            }
        }
        int IToken.Length
        {
            get
            {
                return token.Length;
            }
            set
            {
                // Writes through, so the wrapped token's length changes and any other holder of
                // that token sees it.
                token.Length = value;
            }
        }
        int IToken.LexicalStateId
        {
            get
            {
                return token.LexicalStateId;
            }
        }
        TextPositionRange IToken.PositionRange
        {
            get
            {
                return token.PositionRange;
            }
        }
        public int StartOffset
        {
            get
            {
                return token.StartOffset;
            }
        }
        TextPosition IToken.StartPosition
        {
            get
            {
                return token.StartPosition;
            }
        }
        TextRange IToken.TextRange
        {
            get
            {
                return token.TextRange;
            }
        }
    }
}
