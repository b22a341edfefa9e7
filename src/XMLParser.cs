/*
 * Loads an XML file from disk into an XMLElement tree and copies selected values into public
 * fields. ParseForGrownUps fills the grown-ups text, localised by device culture, and the store
 * review URLs. ParseLinks appends promotional entries to three parallel lists. Lookups go through
 * shared helpers whose no-match results differ: an empty string, a fresh empty element, or the
 * last child scanned. XMLParseException carries an optional line number alongside its composed
 * message.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class XMLParseException : SystemException
{
  
  /// <summary>
  /// Marks an exception built without a position; the two-argument constructor stores it.
  /// </summary>
  public static readonly int NO_LINE = -1;

  private int lineNr;

  /// <summary>
  /// A null name yields "...parsing of the XML definition: msg", while "item" yields "...parsing of
  /// a item element: msg".
  /// </summary>
  public XMLParseException(string name, string message)
    : base(
      "XML Parse Exception during parsing of " +
      ((name != null) ? "a " + name + " element" : "the XML definition") +
      ": " + message) {
    
    lineNr = NO_LINE;
  }

  public XMLParseException(string name, int lineNr, string message)
    : base(
      "XML Parse Exception during parsing of " +
              ((name != null) ? "a " + name + " element" : "the XML definition") +
      " at line " + lineNr + ": " + message) {
    this.lineNr = lineNr;
  }

  public int getLineNr() {
    return lineNr;
  }
}

public class XMLParser
{
    /// <summary>
    /// Counts every app entry gathered from an "apps" group whose title attribute is exactly "Fun
    /// for All", across all ParseLinks calls.
    /// </summary>
    public int howManyFunForAllApps = 0;

    /// <summary>
    /// images, imageTitles and imageLinks are appended together, one item each per entry, so one
    /// index refers to the same entry in all three; they are never cleared, so a second ParseLinks
    /// call appends duplicates.
    /// </summary>
    public List<string> images = new List<string>();
    public List<string> imageTitles = new List<string>();
    public List<string> imageLinks = new List<string>();
    public string moreAppsLink = string.Empty;
    /// <summary>
    /// The four grownUps text fields are set only by ParseForGrownUps, and only when the root
    /// element is named "data".
    /// </summary>
    public string grownUpsTitle;
    public string grownUpsContent;
    public string grownUpsContent2;
    public string grownUpsFooter;

    /// <summary>
    /// Store review URLs, always read from the root rather than from the localised block.
    /// </summary>
    public string grownUpsIOS;
    public string grownUpsGoogle;
    public string grownUpsAmazon;
    public string grownUpsWP8;

    public XMLParser()
    {
    }

    string ReadFile(string xmlFileName)
    {
        string xmlFileContent = string.Empty;

        return File.ReadAllText(xmlFileName);
    }

    /// <summary>
    /// Reads the file and replaces the grown-ups fields; if the root is not "data" the fields keep
    /// their previous values.
    /// </summary>
    public void ParseForGrownUps(string xmlFileName)
    {
        XMLElement data = new XMLElement();
        string xmlFileContent = ReadFile(xmlFileName);
        StringReader sr = new StringReader(xmlFileContent);

        data.parseFromReader(sr);

        // Looked up before the root-name check; when no "localised" child exists this is an empty
        // element, so the culture lookup below also finds nothing.
        XMLElement localised = GetXMLXMLElementInChild(data, "localised");

        if(data.getName().Equals("data"))
        {
            XMLElement xml = data;
            var cultureInfo = SmartLocalization.LanguageManager.Instance.GetDeviceCultureIfSupported();
            if(cultureInfo != null)
            {
                // The culture's English name is used directly as a child tag under "localised".
                XMLElement element = GetXMLXMLElementInChild(localised, cultureInfo.englishName);
                // The localised block is used only if it has a non-empty title; otherwise the
                // root's own title and content children serve as the fallback text.
                if(GetXMLValueInChild(element, "title") != string.Empty)
                {
                    Debug.Log("found locale");
                    xml = element;
                }
                else
                {
                    Debug.Log("use defoul locale");
                }
            }

            string title = GetXMLValueInChild(xml, "title");
            string content = GetXMLValueInChild(xml, "content");
            string content2 = GetXMLValueInChild(xml, "content2");
            string footer = GetXMLValueInChild(xml, "footer");

            string ios = GetXMLValueInChild(data, "review_url_ios");
            string google = GetXMLValueInChild(data, "review_url_google");
            string amazon = GetXMLValueInChild(data, "review_url_amazon");
            string wp8 = GetXMLValueInChild(data, "review_url_wp8");

            grownUpsTitle = title;
            grownUpsContent = content;
            grownUpsContent2 = content2;
            grownUpsFooter = footer;

            grownUpsIOS = ios;
            grownUpsGoogle = google;
            grownUpsAmazon = amazon;
            grownUpsWP8 = wp8;
        }
    }

    /// <summary>
    /// Appends entries to the three parallel lists; nothing is added unless the root is "data" and
    /// the element found for "minibaner" has non-empty content.
    /// </summary>
    public void ParseLinks(string xmlFileName)
    {
        XMLElement data = new XMLElement();
        string xmlFileContent = ReadFile(xmlFileName);
        StringReader sr = new StringReader(xmlFileContent);

        data.parseFromReader(sr);

        //value within data
        if (data.getName().Equals("data"))
        {
            // FindNode returns the last child when no child matches, so this test can read a
            // different element's content.
            XMLElement minibaner = FindNode(data, "minibaner");

            if (!minibaner.getContent().Equals(string.Empty))
            {
                moreAppsLink = minibaner.getContent();

                //get all the values
                XMLElement more_apps = FindNode(data, "more_apps");

                // The header becomes the first entry appended by this call, ahead of the app
                // entries.
                XMLElement header = FindNode(more_apps, "header");

                string title = GetXMLValueInChild(header, "title");
                string button = GetXMLValueInChild(header, "button");
                string cover_vertical = GetXMLValueInChild(header, "cover_vertical");
                string url = GetXMLValueInChild(header, "url");

                images.Add(cover_vertical);
                imageTitles.Add(title);
                imageLinks.Add(url);

                List<XMLElement> apps = FindNodes(more_apps, "apps");

                foreach (XMLElement tmpXMLelem in apps)
                {
                    string nameApp = GetXMLAttribute(tmpXMLelem, "title");
                    // Only an exact, case-sensitive title match counts toward
                    // howManyFunForAllApps.
                    if (nameApp.Equals("Fun for All"))
                    {
                        GatherAppInfo(tmpXMLelem, true);
                    }
                    else
                    {
                        GatherAppInfo(tmpXMLelem, false);
                    }


                }

                // Collects "testA" elements at any depth under "lite", not just its direct
                // children.
                ArrayList sizeAttributeElements = new ArrayList();
                FindNodesRec(FindNode(data, "lite"), "testA", sizeAttributeElements);

                foreach (object o in sizeAttributeElements)
                {
                    XMLElement sizeAttributeElement = (XMLElement)o;
                    Debug.Log(">> " + sizeAttributeElement.getContent() + "?name=" + sizeAttributeElement.getAttribute("name").ToString());
                    // Image entry combines content and the name attribute, e.g. content "a.png"
                    // with name "x" gives "a.png?name=x".
                    images.Add(sizeAttributeElement.getContent() + "?name=" + sizeAttributeElement.getAttribute("name").ToString());
                    imageTitles.Add(sizeAttributeElement.getAttribute("name").ToString());
                    // An empty link keeps the three lists the same length.
                    imageLinks.Add(string.Empty);
                }
            }
        }
    }

    /// <summary>
    /// Appends one entry per direct "app" child; title, cover and url each come from the first
    /// matching child.
    /// </summary>
    void GatherAppInfo(XMLElement tmpXMLelem, bool funForAllApp)
    {
        List<XMLElement> app = FindNodes(tmpXMLelem, "app");

        foreach (XMLElement tmpXMLapp in app)
        {
            XMLElement xmlTitle = FindNode(tmpXMLapp, "title");
            string title = xmlTitle.getContent();
            XMLElement xmlCover = FindNode(tmpXMLapp, "cover");
            string cover = xmlCover.getContent();

            XMLElement xmlURL = FindNode(tmpXMLapp, "url");
            string URL = xmlURL.getContent();

            images.Add(cover);
            imageTitles.Add(title);
            imageLinks.Add(URL);

            if(funForAllApp)
            howManyFunForAllApps++;
        }
    }

    /// <summary>
    /// Depth-first, pre-order search: a matching element is added before its descendants, and the
    /// search still descends into matches, so nested matches are collected too.
    /// </summary>
    void FindNodesRec(XMLElement parentXML, string tag, ArrayList xmlElemnts)
    {
        ArrayList children = parentXML.getChildren();

        foreach (object o in children)
        {
            XMLElement child = (XMLElement)o;
            if (child.getName().Equals(tag))
            {
                xmlElemnts.Add(child);
            }
            if(child.countChildren() > 0)
            {
                FindNodesRec(child, tag, xmlElemnts);
            }
        }
    }

    //load each XMLELement until its last child
    XMLElement FindNode(XMLElement parentXML, string tag)
    {
        XMLElement xmlElemnts = null;

        IEnumerator itr = parentXML.enumerateChildren();
        while (itr.MoveNext())
        {
            object o = itr.Current;
            xmlElemnts = (XMLElement)o;

            if (xmlElemnts.getName().Equals(tag))
            {
                break;
            }
        }

        return xmlElemnts;
    }

    //used when we expect more than one tags with the same name
    List<XMLElement> FindNodes(XMLElement parentXML, string tag)
    {
        List<XMLElement> xmlElemnts = new List<XMLElement>();

        IEnumerator itr = parentXML.enumerateChildren();
        while (itr.MoveNext())
        {
            object o = itr.Current;
            XMLElement tmpXMLelem = (XMLElement)o;

            if (tmpXMLelem.getName().Equals(tag))
            {
                xmlElemnts.Add(tmpXMLelem);
            }
        }

        return xmlElemnts;
    }

    /// <summary>
    /// The attribute value is cast to string, so a non-string value would throw
    /// InvalidCastException.
    /// </summary>
    string GetXMLAttribute(XMLElement xml, string attribute)
    {
        string str = string.Empty;
        str = (string)xml.getAttribute(attribute);
        return str;
    }

    string GetXMLAttributeInChild(XMLElement xml, string childTag, string attribute)
    {
        string str = string.Empty;

        ArrayList children = xml.getChildren();

        // The scan does not stop at a match, so the last matching child's attribute wins.
        foreach (object o in children)
        {
            XMLElement child = (XMLElement)o;
            if (child.getName().Equals(childTag))
            {
                str = (string)child.getAttribute(attribute);
            }
        }
        return str;
    }

    /// <summary>
    /// Unlike FindNode, a miss yields a new empty element rather than null, and the last match wins
    /// when several children share the tag.
    /// </summary>
    XMLElement GetXMLXMLElementInChild(XMLElement xml, string childTag)
    {
        XMLElement result = new XMLElement();
        ArrayList children = xml.getChildren();

        foreach (object o in children)
        {
            XMLElement child = (XMLElement)o;
            if (child.getName().Equals(childTag))
            {
                result = child;
            }
        }
        return result;
    }

    /// <summary>
    /// Returns the content of the last direct child named childTag, or an empty string when none
    /// matches.
    /// </summary>
    string GetXMLValueInChild(XMLElement xml, string childTag)
    {
        string str = string.Empty;

        ArrayList children = xml.getChildren();

        foreach (object o in children)
        {
            XMLElement child = (XMLElement)o;
            if (child.getName().Equals(childTag))
            {
                str = child.getContent();
            }
        }
        return str;
    }

}
