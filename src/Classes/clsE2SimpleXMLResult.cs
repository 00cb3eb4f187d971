using System;
using System.Xml;

namespace DreamboxManagerSuite.Classes
{
	/// <summary>
	/// Parses a simple XML result returned by the Enigma2 web interface
	/// </summary>
	class clsE2SimpleXMLResult
	{
		private bool e2state;
		public bool State
		{
			get
			{
				return this.e2state;
			}
		}

		private string e2statetext;
		public string StateText
		{
			get
			{
				return this.e2statetext;
			}
		}

		/// <summary>
		/// Create, reads the state and state text from the given XML
		/// </summary>
		/// <param name="xmlstring"></param>
		public clsE2SimpleXMLResult(string xmlstring)
		{
			// Starts as false so that missing, unparsable or non-"True" content all count as
			// failure.
			this.e2state = false;
			try
			{
				XmlDocument xd = new XmlDocument();
				// Malformed XML throws here and ends up as the state text rather than leaving the
				// constructor.
				xd.LoadXml(xmlstring);
				XmlNodeList nl = xd.GetElementsByTagName("e2simplexmlresult");
				for (int i1 = 0; i1 < nl.Count; i1++)
				{
					for (int i2 = 0; i2 < nl[i1].ChildNodes.Count; i2++)
					{
						if (nl[i1].ChildNodes[i2].Name == "e2state")
						{
							// The match is exact and case-sensitive: "true" or " True" leave the
							// state false.
							if( nl[i1].ChildNodes[i2].InnerText.Equals("True") )
							{
								this.e2state = true;
							}
						}

						if (nl[i1].ChildNodes[i2].Name == "e2statetext")
						{
							// If several e2statetext elements exist, the last one wins.
							this.e2statetext = nl[i1].ChildNodes[i2].InnerText;
						}
						
					}
				}
			}
			catch (Exception ex)
			{
				// The parse error message becomes the state text, and State keeps whatever value
				// was already set.
				this.e2statetext = ex.Message;
			}
		}
	}
}
