namespace QuaneniaSoftware.Products.Text.Addons.Xml {
#pragma warning disable 1591

    public enum SRName {
        
        ParseErrorExpectingEndTag = 0,
        
        ParseErrorMultipleRootElements = 1,
        
        ParseErrorNoRootElement = 2,
        
        ParseErrorNotExpectingEndTag = 3,
        
        ParseErrorTagNotClosed = 4,
        
        TerminalCDataEndDelimiterErrorAlias = 5,
        
        TerminalCDataStartDelimiterErrorAlias = 6,
        
        TerminalCDataTextErrorAlias = 7,
        
        TerminalCommentEndDelimiterErrorAlias = 8,
        
        TerminalCommentStartDelimiterErrorAlias = 9,
        
        TerminalCommentTextErrorAlias = 10,
        
        TerminalEndTagEndDelimiterErrorAlias = 11,
        
        TerminalEndTagStartDelimiterErrorAlias = 12,
        
        TerminalEndTagTextErrorAlias = 13,
        
        TerminalDeclarationEndDelimiterErrorAlias = 14,
        
        TerminalDeclarationStartDelimiterErrorAlias = 15,
        
        TerminalDeclarationTextErrorAlias = 16,
        
        TerminalDocTypeDeclarationEndDelimiterErrorAlias = 17,
        
        TerminalDocTypeDeclarationInternalSubsetEndDelimiterErrorAlias = 18,
        
        TerminalDocTypeDeclarationInternalSubsetStartDelimiterErrorAlias = 19,
        
        TerminalDocTypeDeclarationInternalSubsetTextErrorAlias = 20,
        
        TerminalDocTypeDeclarationStartDelimiterErrorAlias = 21,
        
        TerminalPIEndDelimiterErrorAlias = 22,
        
        TerminalPIStartDelimiterErrorAlias = 23,
        
        TerminalPITextErrorAlias = 24,
        
        TerminalStartTagAttributeNameErrorAlias = 25,
        
        TerminalStartTagAttributeValueEndDelimiterErrorAlias = 26,
        
        TerminalStartTagAttributeValueStartDelimiterErrorAlias = 27,
        
        TerminalStartTagAttributeValueTextErrorAlias = 28,
        
        TerminalStartTagEndDelimiterErrorAlias = 29,
        
        TerminalStartTagNameErrorAlias = 30,
        
        TerminalStartTagStartDelimiterErrorAlias = 31,
        
        TerminalStartTagTextErrorAlias = 32,
    }
    
#pragma warning restore 1591
}
