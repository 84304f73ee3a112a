/*
 * Extracts disabled solution identifiers from XML content. GetSolutions passes the text to the
 * inherited Parse, and the overrides below act on start elements, text nodes and end elements.
 * Each text node is kept in currentText, and each closing SID element adds the last kept text to
 * the collection. An XmlException clears what was collected.
 */
namespace IXVEVO.ProactiveServices.Session {
using System.IO;
using System.Collections.Specialized;
using System.Xml;
using IXVEVO.ProactiveServices.Ccl.DataFile;



internal class DisabledSolutionsQueryParser : DataFileParser{

  //-------------------------------------------------------------------------
  //                                 FIELDS
  //-------------------------------------------------------------------------

  private StringCollection disabledSolutionsCollection;
  /// <summary>
  /// Holds the value of the most recent text node until an end element consumes it.
  /// </summary>
  private string currentText;





  //-------------------------------------------------------------------------
  //                              CONSTRUCTORS
  //-------------------------------------------------------------------------

  internal DisabledSolutionsQueryParser() : base(true) {
    this.disabledSolutionsCollection = new StringCollection();
  }



  //-------------------------------------------------------------------------
  //                              CLASS METHODS
  //-------------------------------------------------------------------------

  internal StringCollection GetSolutions(string content) {
    this.Parse(content);
    // The same collection instance is returned on every call and nothing but the XML error handler
    // clears it, so a second call appends to the first call's entries.
    return this.disabledSolutionsCollection;
  }


  protected override bool ParseStartElement(XmlTextReader reader, XmlTextWriter writer) {
    
    // Start elements need no handling; the SID text is picked up only at the end element.
    return true;
  }


  protected override bool ParseText(XmlTextReader reader, XmlTextWriter writer) {
    
    bool parseOk = true;
    this.currentText = reader.Value;
    return parseOk;
  }


  protected override bool ParseEndElement(XmlTextReader reader, XmlTextWriter writer) {
    
    bool parseOk = true;
    switch (reader.Name) {
      case "SID":
        // With no text node inside a SID, the value added is whatever ParseText stored last, or
        // null if no text has been read yet.
        this.disabledSolutionsCollection.Add(this.currentText);
        break;
    }
    return parseOk;
  }


  protected override string OnXmlException(XmlException e) {
   
    // Discards IDs gathered before the error, so a malformed document leaves the list empty rather
    // than partial.
    this.disabledSolutionsCollection.Clear();
    return null;
  }


  protected override string OnInvalidDataException(InvalidDataException e) {

    // Unlike the XML error case, entries already collected are kept.
    return null;
  }
}
}
