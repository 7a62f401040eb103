/*
 * Builds an LL grammar that turns XML tokens into an AST of document, element, content, end-tag,
 * CDATA, comment, doctype, declaration and processing-instruction nodes. The constructor creates
 * terminals from token ids, then nonterminals, then wires each production together with its
 * callbacks. One XmlParserContext per parse is created by Root_Initialize and kept in
 * state.CustomData. Its element stack of open start-tag name nodes is pushed by
 * Attributes_Complete, popped by EndTag_CanMatch and Content_Complete, and drained by
 * Root_Complete. Error handlers skip ahead to a token that can start a later construct and
 * continue, so one bad construct does not end the parse.
 */
#define CODE_ANALYSIS

using QuaneniaSoftware.Products.Text.Addons.Xml;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
using Localization;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using LLParserSR = QuaneniaSoftware.Products.Text.LLParser.SR;
using LLParserSRName = QuaneniaSoftware.Products.Text.LLParser.SRName;
namespace QuaneniaSoftware.Text.Languages.Xml.Implementation {
  /// <summary>
  /// The grammar keeps no per-parse fields; everything that changes during a parse lives in the
  /// context stored in CustomData.
  /// </summary>
  public class XmlGrammar : Grammar {
    [SuppressMessage("Microsoft.Performance", "CA1809:AvoidExcessiveLocals")]
    public XmlGrammar() : base(StringLookup.GetString(5371)) {
      // All terminals below share this one XmlTokenId instance as their id provider.
      var idProvider = new XmlTokenId();
      // Each terminal pairs a token id with a localized ErrorAlias; Content_Error shows that these
      // aliases serve as readable token names inside "expected" messages.
      var terminalCDataEnd = new Terminal(XmlTokenId.CDataSectionEndDelimiter, idProvider) { ErrorAlias = XmlStrings.GetString(SRName.TerminalCDataEndDelimiterErrorAlias) };
      var terminalCDataStart = new Terminal(XmlTokenId.CDataSectionStartDelimiter, idProvider) { ErrorAlias = XmlStrings.GetString(SRName.TerminalCDataStartDelimiterErrorAlias) };
      var terminalCDataText = new Terminal(XmlTokenId.CDataSectionText, idProvider) { ErrorAlias = XmlStrings.GetString(SRName.TerminalCDataTextErrorAlias) };
      var terminalCommentEnd = new Terminal(XmlTokenId.CommentEndDelimiter, idProvider) { ErrorAlias = XmlStrings.GetString(SRName.TerminalCommentEndDelimiterErrorAlias) };
      var terminalCommentStart = new Terminal(XmlTokenId.CommentStartDelimiter, idProvider) { ErrorAlias = XmlStrings.GetString(SRName.TerminalCommentStartDelimiterErrorAlias) };
      var terminalCommentText = new Terminal(XmlTokenId.CommentText, idProvider) { ErrorAlias = XmlStrings.GetString(SRName.TerminalCommentTextErrorAlias) };
      var terminalEndTagEnd = new Terminal(XmlTokenId.EndTagEndDelimiter, idProvider) { ErrorAlias = XmlStrings.GetString(SRName.TerminalEndTagEndDelimiterErrorAlias) };
      var terminalEndTagStart = new Terminal(XmlTokenId.EndTagStartDelimiter, idProvider) { ErrorAlias = XmlStrings.GetString(SRName.TerminalEndTagStartDelimiterErrorAlias) };
      var terminalEndTagText = new Terminal(XmlTokenId.EndTagText, idProvider) { ErrorAlias = XmlStrings.GetString(SRName.TerminalEndTagTextErrorAlias) };
      var terminalDeclarationEnd = new Terminal(XmlTokenId.DeclarationEndDelimiter, idProvider) { ErrorAlias = XmlStrings.GetString(SRName.TerminalDeclarationEndDelimiterErrorAlias) };
      var terminalDeclarationStart = new Terminal(XmlTokenId.DeclarationStartDelimiter, idProvider) { ErrorAlias = XmlStrings.GetString(SRName.TerminalDeclarationStartDelimiterErrorAlias) };
      var terminalDeclarationText = new Terminal(XmlTokenId.DeclarationText, idProvider) { ErrorAlias = XmlStrings.GetString(SRName.TerminalDeclarationTextErrorAlias) };
      var terminalDocTypeDeclarationEnd = new Terminal(XmlTokenId.DocTypeDeclarationEndDelimiter, idProvider) { ErrorAlias = XmlStrings.GetString(SRName.TerminalDocTypeDeclarationEndDelimiterErrorAlias) };
      var terminalDocTypeDeclarationInternalSubsetEndDelimiter = new Terminal(XmlTokenId.DocTypeDeclarationInternalSubsetEndDelimiter, idProvider) { ErrorAlias = XmlStrings.GetString(SRName.TerminalDocTypeDeclarationInternalSubsetEndDelimiterErrorAlias) };
      var terminalDocTypeDeclarationInternalSubsetStartDelimiter = new Terminal(XmlTokenId.DocTypeDeclarationInternalSubsetStartDelimiter, idProvider) { ErrorAlias = XmlStrings.GetString(SRName.TerminalDocTypeDeclarationInternalSubsetStartDelimiterErrorAlias) };
      var terminalDocTypeDeclarationInternalSubsetText = new Terminal(XmlTokenId.DocTypeDeclarationInternalSubsetText, idProvider) { ErrorAlias = XmlStrings.GetString(SRName.TerminalDocTypeDeclarationInternalSubsetTextErrorAlias) };
      var terminalDocTypeDeclarationStart = new Terminal(XmlTokenId.DocTypeDeclarationStartDelimiter, idProvider) { ErrorAlias = XmlStrings.GetString(SRName.TerminalDocTypeDeclarationStartDelimiterErrorAlias) };
      var terminalPIEnd = new Terminal(XmlTokenId.ProcessingInstructionEndDelimiter, idProvider) { ErrorAlias = XmlStrings.GetString(SRName.TerminalPIEndDelimiterErrorAlias) };
      var terminalPIStart = new Terminal(XmlTokenId.ProcessingInstructionStartDelimiter, idProvider) { ErrorAlias = XmlStrings.GetString(SRName.TerminalPIStartDelimiterErrorAlias) };
      var terminalPIText = new Terminal(XmlTokenId.ProcessingInstructionText, idProvider) { ErrorAlias = XmlStrings.GetString(SRName.TerminalPITextErrorAlias) };
      var terminalStartTagAttributeValueEnd = new Terminal(XmlTokenId.StartTagAttributeValueEndDelimiter, idProvider) { ErrorAlias = XmlStrings.GetString(SRName.TerminalStartTagAttributeValueEndDelimiterErrorAlias) };
      var terminalStartTagAttributeValueStart = new Terminal(XmlTokenId.StartTagAttributeValueStartDelimiter, idProvider) { ErrorAlias = XmlStrings.GetString(SRName.TerminalStartTagAttributeValueStartDelimiterErrorAlias) };
      var terminalStartTagAttributeValueText = new Terminal(XmlTokenId.StartTagAttributeValueText, idProvider) { ErrorAlias = XmlStrings.GetString(SRName.TerminalStartTagAttributeValueTextErrorAlias) };
      var terminalStartTagAttributeName = new Terminal(XmlTokenId.StartTagAttributeName, idProvider) { ErrorAlias = XmlStrings.GetString(SRName.TerminalStartTagAttributeNameErrorAlias) };
      var terminalStartTagEnd = new Terminal(XmlTokenId.StartTagEndDelimiter, idProvider) { ErrorAlias = XmlStrings.GetString(SRName.TerminalStartTagEndDelimiterErrorAlias) };
      var terminalStartTagName = new Terminal(XmlTokenId.StartTagName, idProvider) { ErrorAlias = XmlStrings.GetString(SRName.TerminalStartTagNameErrorAlias) };
      var terminalStartTagNextTagStart = new Terminal(XmlTokenId.StartTagNextTagStartDelimiter, idProvider) { ErrorAlias = XmlStrings.GetString(SRName.TerminalStartTagStartDelimiterErrorAlias) };
      var terminalStartTagStart = new Terminal(XmlTokenId.StartTagStartDelimiter, idProvider) { ErrorAlias = XmlStrings.GetString(SRName.TerminalStartTagStartDelimiterErrorAlias) };

      // These strings are the nonterminal names and the AST node values. The callbacks compare
      // node values against the same lookup numbers (5255 element, 5268 content node, 3252 end
      // tag, 5505 content label), so each such pair must stay in step.
      var documentName = StringLookup.GetString(5234);
      var elementName = StringLookup.GetString(5255);
      var contentName = StringLookup.GetString(5376);
      var endTagName = StringLookup.GetString(3252);
      var unmatchedEndTagName = StringLookup.GetString(5393);
      var cdataName = StringLookup.GetString(5418);
      var commentName = StringLookup.GetString(3261);
      var doctypeDeclarationName = StringLookup.GetString(3303);
      var internalSubsetName = StringLookup.GetString(3328);
      var declarationName = StringLookup.GetString(3373);
      var piName = StringLookup.GetString(3274);
      var contentNodeName = StringLookup.GetString(5268);
      var conditionalNodeName = StringLookup.GetString(5286);

      // Labels name sub-matches so that AstFrom and AstChildrenFrom can pick them out when
      // building nodes.
      var elementLabel = StringLookup.GetString(5427);
      var endTagLabel = StringLookup.GetString(5432);
      var cdataLabel = StringLookup.GetString(5437);
      var commentLabel = StringLookup.GetString(5442);
      var declarationLabel = StringLookup.GetString(5447);
      var piLabel = StringLookup.GetString(5452);
      var childrenLabel = StringLookup.GetString(5442);
      var nameLabel = StringLookup.GetString(5457);
      var attributeNameLabel = StringLookup.GetString(5470);
      var attributeValueLabel = StringLookup.GetString(5483);
      var attributesLabel = StringLookup.GetString(5496);
      var contentLabel = StringLookup.GetString(5505);
      var internalSubsetLabel = StringLookup.GetString(5514);

      // All nonterminals are created before any production is assigned, because the productions
      // refer to one another recursively, for example element through content.
      this.Root = new NonTerminal(documentName);
      var element = new NonTerminal(elementName);
      // The CanMatch callbacks decide whether a nonterminal is tried at all. Content needs a
      // one-character start-tag end, endTag needs a name equal to the innermost open element, and
      // unmatchedEndTag needs a name that matches no open element.
      var content = new NonTerminal(contentName) { CanMatchCallback = this.Content_CanMatch };
      var endTag = new NonTerminal(endTagName) { CanMatchCallback = this.EndTag_CanMatch };
      var unmatchedEndTag = new NonTerminal(unmatchedEndTagName) { CanMatchCallback = this.UnmatchedEndTag_CanMatch };
      var cdata = new NonTerminal(cdataName);
      var comment = new NonTerminal(commentName);
      var doctypeDeclaration = new NonTerminal(doctypeDeclarationName);
      var internalSubset = new NonTerminal(internalSubsetName);
      var declaration = new NonTerminal(declarationName);
      var pi = new NonTerminal(piName);

      // A document is any number of children in any order. Each alternative recovers through
      // AdvanceToNextChild, and unmatched end tags yield no node. The context is created before
      // the first child, and Root_Complete runs once all the children have been read.
      this.Root.Production = ((
        (element[elementLabel].OnError(this.AdvanceToNextChild) > AstFrom(elementLabel))
        | (unmatchedEndTag[endTagLabel].OnError(this.AdvanceToNextChild) > null)
        | (cdata[cdataLabel].OnError(this.AdvanceToNextChild) > AstFrom(cdataLabel))
        | (comment[commentLabel].OnError(this.AdvanceToNextChild) > AstFrom(commentLabel))
        | (doctypeDeclaration[declarationLabel].OnError(this.AdvanceToNextChild) > AstFrom(declarationLabel))
        | (declaration[declarationLabel].OnError(this.AdvanceToNextChild) > AstFrom(declarationLabel))
        | (pi[piLabel].OnError(this.AdvanceToNextChild) > AstFrom(piLabel))
        ).ZeroOrMore().SetLabel(childrenLabel)
        > Ast(documentName, AstChildrenFrom(childrenLabel)))
        .OnInitialize(this.Root_Initialize)
        .OnComplete(this.Root_Complete);

      // An element is a start delimiter, an optional stray next-tag start, the name, and zero or
      // more attributes (stray next-tag starts among them are dropped). It ends either in content followed by
      // an optional end tag, or in a bare start-tag end.
      element.Production =
        terminalStartTagStart
        + terminalStartTagNextTagStart.OnSuccess(this.StartTagNextTagStart_Success).Optional()
        + terminalStartTagName[nameLabel]
        + (
          (terminalStartTagNextTagStart.OnSuccess(this.StartTagNextTagStart_Success) > null)
          | ((terminalStartTagAttributeName[attributeNameLabel]
            + terminalStartTagAttributeValueStart
            + terminalStartTagAttributeValueText[attributeValueLabel].Optional().OnSuccess(this.AttributeValue_Success)
            + terminalStartTagAttributeValueEnd.OnErrorContinue())
            > AstValueOf(AstFrom(attributeNameLabel), AstFrom(attributeValueLabel))).OnError(this.Attribute_Error)
          ).ZeroOrMore().SetLabel(attributesLabel).OnComplete(this.Attributes_Complete)
        + (
          (content[contentLabel] + endTag[endTagLabel].Optional().OnErrorContinue())
          | (terminalStartTagEnd > null)
          ).SetLabel(contentLabel).OnError(this.Content_Error).OnComplete(this.Content_Complete)
        > Ast(elementName,
          AstFrom(nameLabel),
          AstConditionalFrom(conditionalNodeName, attributesLabel),
          AstChildrenFrom(contentLabel));

      // Content starts with the start-tag end token and then accepts the same children as the
      // document, except a doctype. A start-tag end of any length other than one fails
      // Content_CanMatch, so the element takes its bare start-tag-end alternative and gets no
      // content node.
      content.Production =
        terminalStartTagEnd.OnError(this.AdvanceToNextChild)
        + (
          (element[elementLabel].OnError(this.AdvanceToNextChild) > AstFrom(elementLabel))
          | (unmatchedEndTag[endTagLabel].OnError(this.AdvanceToNextChild) > null)
          | (cdata[cdataLabel].OnError(this.AdvanceToNextChild) > AstFrom(cdataLabel))
          | (comment[commentLabel].OnError(this.AdvanceToNextChild) > AstFrom(commentLabel))
          | (declaration[declarationLabel].OnError(this.AdvanceToNextChild) > AstFrom(declarationLabel))
          | (pi[piLabel].OnError(this.AdvanceToNextChild) > AstFrom(piLabel))
          ).ZeroOrMore().SetLabel(childrenLabel)
        > Ast(contentNodeName, AstChildrenFrom(childrenLabel));

      // The end-tag node keeps its name text as its child. Content_Complete compares that child
      // with the open element and then clears it.
      endTag.Production =
        terminalEndTagStart.OnErrorNoReport()
        + terminalEndTagText[nameLabel]
        + terminalEndTagEnd
        > Ast(endTagName, AstFrom(nameLabel));

      // There is no AST builder here, so an end tag with no open element is consumed and leaves
      // nothing in the tree. The error is raised from the success callback on its name token.
      unmatchedEndTag.Production =
        terminalEndTagStart
        + terminalEndTagText.OnSuccess(this.UnmatchedEndTagText_Success)
        + terminalEndTagEnd;

      // The text tokens are consumed, but only a bare node with no children is built. The comment,
      // declaration and processing-instruction rules below work the same way.
      cdata.Production =
        terminalCDataStart
        + terminalCDataText.ZeroOrMore()
        + terminalCDataEnd
        > Ast(cdataName);

      comment.Production =
        terminalCommentStart
        + terminalCommentText.ZeroOrMore()
        + terminalCommentEnd
        > Ast(commentName);

      // Declaration text may come both before and after an optional internal subset.
      // OnErrorContinue lets a broken subset leave the doctype in progress, and the node's
      // children come from the subset alone.
      doctypeDeclaration.Production =
        terminalDocTypeDeclarationStart
        + terminalDeclarationText.ZeroOrMore()
        + internalSubset[internalSubsetLabel].OnErrorContinue().Optional()
        + terminalDeclarationText.ZeroOrMore()
        + terminalDocTypeDeclarationEnd
        > Ast(declarationName, AstChildrenFrom(internalSubsetLabel));

      // Inside the subset, plain text yields no node, while comments, declarations and processing
      // instructions are kept. Each alternative recovers through InternalSubsetChild_Error.
      internalSubset.Production =
        terminalDocTypeDeclarationInternalSubsetStartDelimiter
        + (
          (terminalDocTypeDeclarationInternalSubsetText.OnError(this.InternalSubsetChild_Error) > null)
          | (comment[commentLabel].OnError(this.InternalSubsetChild_Error) > AstFrom(commentLabel))
          | (declaration[declarationLabel].OnError(this.InternalSubsetChild_Error) > AstFrom(declarationLabel))
          | (pi[piLabel].OnError(this.InternalSubsetChild_Error) > AstFrom(piLabel))
          ).ZeroOrMore().SetLabel(childrenLabel)
        + terminalDocTypeDeclarationInternalSubsetEndDelimiter
        > Ast(internalSubsetName, AstChildrenFrom(childrenLabel));

      declaration.Production =
        terminalDeclarationStart
        + terminalDeclarationText.ZeroOrMore()
        + terminalDeclarationEnd
        > Ast(declarationName);

      pi.Production =
        terminalPIStart
        + terminalPIText.ZeroOrMore()
        + terminalPIEnd
        > Ast(piName);
    }

    /// <summary>
    /// Moves the reader forward to the next token whose id starts one of the child alternatives of
    /// the document or content lists. It then returns Continue so the enclosing ZeroOrMore can try
    /// its alternatives again from there.
    /// </summary>
    IParserErrorResult AdvanceToNextChild(IParserState state) {
      state.TokenReader.AdvanceTo(new[] {
        XmlTokenId.StartTagStartDelimiter,
        XmlTokenId.EndTagStartDelimiter,
        XmlTokenId.CDataSectionStartDelimiter,
        XmlTokenId.CommentStartDelimiter,
        XmlTokenId.DocTypeDeclarationStartDelimiter,
        XmlTokenId.DeclarationStartDelimiter,
        XmlTokenId.ProcessingInstructionStartDelimiter
      });
      return ParserErrorResults.Continue;
    }

    /// <summary>
    /// The list holds the starts of the subset's own child alternatives plus its end delimiter, so
    /// the skip aims at something the subset production can match next.
    /// </summary>
    IParserErrorResult InternalSubsetChild_Error(IParserState state) {
      state.TokenReader.AdvanceTo(new[] {
        XmlTokenId.CommentStartDelimiter,
        XmlTokenId.DeclarationStartDelimiter,
        XmlTokenId.ProcessingInstructionStartDelimiter,
        XmlTokenId.DocTypeDeclarationInternalSubsetEndDelimiter
      });
      return ParserErrorResults.Continue;
    }

    /// <summary>
    /// Recovery for a bad attribute skips to the end of the start tag or to a stray next-tag start. The
    /// element rule can then continue with its content alternatives.
    /// </summary>
    IParserErrorResult Attribute_Error(IParserState state) {
      state.TokenReader.AdvanceTo(new[] {
        XmlTokenId.StartTagEndDelimiter,
        XmlTokenId.StartTagNextTagStartDelimiter
      });
      return ParserErrorResults.Continue;
    }

    /// <summary>
    /// Runs after the optional value text. With fewer than two matches, nothing changes. Otherwise
    /// the value of the first match is tested for an ordinal prefix from the lookup; if that value
    /// is null or lacks the prefix, the most recent match is removed.
    /// </summary>
    void AttributeValue_Success(IParserState state) {
      var matches = state.AstNodeBuilder.Matches;
      if(matches.Count < 2)
        return;
      var matchValue = matches[0].Node.Value;
      if((matchValue == null) || !matchValue.StartsWith(StringLookup.GetString(5277), StringComparison.Ordinal)) {
        state.AstNodeBuilder.Matches.RemoveAt(state.AstNodeBuilder.Matches.Count - 1);
      }
    }

    /// <summary>
    /// Content applies only when the next token is a start-tag end exactly one character long.
    /// </summary>
    bool Content_CanMatch(IParserState state) {
      var token = state.TokenReader.LookAheadToken;
      return token.Id == XmlTokenId.StartTagEndDelimiter && token.Length == 1;
    }

    /// <summary>
    /// Looks at the end-tag start and at the token after it. If the trimmed name equals the
    /// innermost open element's name, the end tag belongs to that element. Otherwise that element
    /// is popped and reported as not closed, and false is returned. The optional end tag is then
    /// skipped, that element ends without one, and the enclosing content sees the same end tag
    /// again. Example: with a open and b innermost, "&lt;/a&gt;" pops and reports b; b's element
    /// finishes, and in a the name now matches.
    /// </summary>
    bool EndTag_CanMatch(IParserState state) {
      var data = state.CustomData as XmlParserContext;
      if((data != null) && (state.TokenReader.LookAheadToken.Id == XmlTokenId.EndTagStartDelimiter)) {
        var token = state.TokenReader.GetLookAheadToken(2);
        if(token.Id == XmlTokenId.EndTagText) {
          var startTagName = data.ElementStack.Peek().Value;
          var endTagName = state.TokenReader.GetTokenText(token).Trim();
          if(startTagName == endTagName)
            return true;
          var tag = data.ElementStack.Pop();
          state.ReportError(new ParseError(ParseErrorLevel.Error, XmlStrings.GetString(SRName.ParseErrorTagNotClosed),
            new TextPositionRange(
              state.TokenReader.OffsetToPosition(tag.StartOffset.Value),
              state.TokenReader.OffsetToPosition(tag.EndOffset.Value))));
        }
      }
      return false;
    }

    /// <summary>
    /// An end tag counts as unmatched only when no open element, at any depth, has its trimmed
    /// name.
    /// </summary>
    bool UnmatchedEndTag_CanMatch(IParserState state) {
      var data = state.CustomData as XmlParserContext;
      if((data != null) && (state.TokenReader.LookAheadToken.Id == XmlTokenId.EndTagStartDelimiter)) {
        var token = state.TokenReader.GetLookAheadToken(2);
        if(token.Id == XmlTokenId.EndTagText) {
          var endTagName = state.TokenReader.GetTokenText(token).Trim();
          IAstNode openTag = null;
          // Only whether a same-named open element exists matters, so the search stops at the
          // first hit.
          foreach(var tag in data.ElementStack) {
            if(tag.Value == endTagName) {
              openTag = tag;
              break;
            }
          }
          // A name that some open element has is left to EndTag_CanMatch, which pops the inner
          // elements. If that element is not the innermost one, an "expecting end tag" error
          // naming the innermost element is reported at the end tag's name token.
          if(openTag != null) {
            var currentTagName = data.ElementStack.Peek().Value;
            if(endTagName != currentTagName) {
              state.ReportError(new ParseError(ParseErrorLevel.Error, XmlStrings.GetString(SRName.ParseErrorExpectingEndTag, currentTagName),
                token.PositionRange));
            }
            return false;
          }
          // No open element has this name, so unmatchedEndTag takes the tag and its success
          // callback reports it.
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Runs after the whole document has been read.
    /// </summary>
    void Root_Complete(IParserState state) {
      var data = state.CustomData as XmlParserContext;
      if(data == null)
        return;
      // Each element still on the stack is reported as not closed, over the offsets of its name
      // node. The stack is emptied in the process, and the root-element count is checked only when
      // nothing was left open.
      if(data.ElementStack.Count > 0) {
        while(data.ElementStack.Count > 0) {
          var tag = data.ElementStack.Pop();
          state.ReportError(new ParseError(ParseErrorLevel.Error, XmlStrings.GetString(SRName.ParseErrorTagNotClosed),
            new TextPositionRange(
              state.TokenReader.OffsetToPosition(tag.StartOffset.Value),
              state.TokenReader.OffsetToPosition(tag.EndOffset.Value))));
        }
      } else {
        var rootElement = state.AstNodeBuilder.RootNode;
        if(rootElement != null) {
          // Counts the element children of the document node, stopping as soon as a second one is
          // found, so rootCount ends up as 0, 1 or 2.
          var rootCount = 0;
          IAstNode secondRootElement = null;
          if(rootElement.HasChildren) {
            foreach(var rootChild in rootElement.Children) {
              if(rootChild.Value == StringLookup.GetString(5255)) {
                if(++rootCount > 1) {
                  // The first child of an element node is its name node, so the error span covers
                  // the second root's name when it has one.
                  secondRootElement = rootChild.HasChildren ? rootChild.Children[0] : rootChild;
                  break;
                }
              }
            }
          }
          // A count of 1 is the valid case and reports nothing. A count of 0 is reported at the
          // reader's current offset.
          switch(rootCount) {
            case 0:
              state.ReportError(new ParseError(ParseErrorLevel.Error, XmlStrings.GetString(SRName.ParseErrorNoRootElement),
                new TextPositionRange(
                  state.TokenReader.OffsetToPosition(state.TokenReader.Offset))));
              break;
            case 2:
              state.ReportError(new ParseError(ParseErrorLevel.Error, XmlStrings.GetString(SRName.ParseErrorMultipleRootElements),
                new TextPositionRange(
                  state.TokenReader.OffsetToPosition(secondRootElement.StartOffset.Value),
                  state.TokenReader.OffsetToPosition(secondRootElement.EndOffset.Value))));
              break;
          }
        }
      }
      // Any error from the whole parse, including ones reported earlier by other callbacks, marks
      // the context as not well-formed.
      if(state.ParseErrors.Any()) {
        data.IsWellFormed = false;
      }
    }

    /// <summary>
    /// Each parse gets a fresh context. The callbacks cast CustomData and do nothing when it is not
    /// an XmlParserContext.
    /// </summary>
    void Root_Initialize(IParserState state) {
      state.CustomData = new XmlParserContext();
    }

    /// <summary>
    /// Runs after the element's content-or-end group and balances the push made in
    /// Attributes_Complete.
    /// </summary>
    void Content_Complete(IParserState state) {
      var data = state.CustomData as XmlParserContext;
      if((data == null) || (data.ElementStack.Count <= 0))
        return;
      var match = state.AstNodeBuilder.Matches[state.AstNodeBuilder.Matches.Count - 1];
      // When the last match carries the content label, the content node is adjusted and the end
      // tag is checked. In any other case the element is taken to have no content and its name is
      // popped.
      if(match.Label == StringLookup.GetString(5505)) {
        if(match.Node.HasChildren) {
          var contentNode = match.Node.Children[0];
          if(contentNode != null) {
            if(contentNode.Value == StringLookup.GetString(5268)) {
              if(contentNode.StartOffset.HasValue && contentNode.EndOffset.HasValue &&
                (contentNode.StartOffset.Value < contentNode.EndOffset.Value)) {
                // Moves the start past the one-character start-tag end that content begins with;
                // Content_CanMatch guarantees that length. For example, a span of 10..20 becomes
                // 11..20.
                contentNode.StartOffset = contentNode.StartOffset.Value + 1;
              }
            } else {
              contentNode = null;
            }
          }
          var endTagNode = match.Node.Children[match.Node.Children.Count - 1];
          if(endTagNode.Value == StringLookup.GetString(3252)) {
            if(contentNode != null) {
              if(contentNode.EndOffset.HasValue && endTagNode.StartOffset.HasValue) {
                // Stretches the content to where the end tag starts. For example, a content end of
                // 18 with the end tag at 20 becomes 20; a smaller end-tag start leaves the end
                // unchanged.
                contentNode.EndOffset = Math.Max(contentNode.EndOffset.Value, endTagNode.StartOffset.Value);
              }
            }
            if(endTagNode.HasChildren) {
              var startTagName = data.ElementStack.Peek().Value;
              var endTagName = endTagNode.Children[0].Value.Trim();
              // The names are compared ordinally and without case folding. The stack is popped
              // only when they match.
              var isMatch = string.Compare(startTagName, endTagName, StringComparison.Ordinal) == 0;
              if(isMatch) {
                data.ElementStack.Pop();
              }
              // The name child is removed once it has been checked, so the end-tag node is left
              // with no children in the tree.
              endTagNode.Children.Clear();
              return;
            }
          }
        }
      } else {
        data.ElementStack.Pop();
      }
    }

    /// <summary>
    /// Runs after the attributes and before the content, so elements nested in the content are
    /// pushed above this one. The match at index 2 is taken as the name node, which makes this
    /// index depend on the match order of the element sequence.
    /// </summary>
    void Attributes_Complete(IParserState state) {
      var data = state.CustomData as XmlParserContext;
      if(data == null)
        return;
      data.ElementStack.Push(state.AstNodeBuilder.Matches[2].Node);
    }

    /// <summary>
    /// Reports that a start-tag end was expected, at the look-ahead token. It then returns NoReport
    /// because the message has already been reported here.
    /// </summary>
    IParserErrorResult Content_Error(IParserState state) {
      state.ReportError(new ParseError(ParseErrorLevel.Error,
        LLParserSR.GetString(LLParserSRName.ParseErrorExpected, XmlStrings.GetString(SRName.TerminalStartTagEndDelimiterErrorAlias)),
        state.TokenReader.LookAheadToken.PositionRange));
      return ParserErrorResults.NoReport;
    }

    /// <summary>
    /// A stray next-tag start delimiter inside a start tag is reported. Its match has already
    /// consumed it, so parsing resumes at the name or the next attribute.
    /// </summary>
    void StartTagNextTagStart_Success(IParserState state) {
      // The span is that of the current token, which is the stray delimiter just consumed, not the
      // look-ahead.
      state.ReportError(new ParseError(ParseErrorLevel.Error,
        LLParserSR.GetString(LLParserSRName.ParseErrorExpected, StringLookup.GetString(5523)),
        state.TokenReader.Token.PositionRange));
    }

    /// <summary>
    /// Runs once the name token of an unmatched end tag has been consumed, so
    /// state.TokenReader.Token is that name.
    /// </summary>
    void UnmatchedEndTagText_Success(IParserState state) {
      var data = state.CustomData as XmlParserContext;
      if(data == null)
        return;
      // While elements are open, the message names the innermost one as the end tag that was
      // expected.
      if(data.ElementStack.Count > 0) {
        var name = data.ElementStack.Peek().Value;
        state.ReportError(new ParseError(ParseErrorLevel.Error, XmlStrings.GetString(SRName.ParseErrorExpectingEndTag, name), state.TokenReader.Token.PositionRange));
        return;
      }
      // With nothing open, the end tag's own name is read from match index 1, the entry after the
      // start delimiter, and reported as an unexpected end tag.
      var endTagName = state.AstNodeBuilder.Matches[1].Node.Value;
      state.ReportError(new ParseError(ParseErrorLevel.Error, XmlStrings.GetString(SRName.ParseErrorNotExpectingEndTag, endTagName), state.TokenReader.Token.PositionRange));
    }
  }
}
