/*
 * Stores majority-vote results keyed first by a parameter-combination name and then by a consensus
 * name, each with a list of statistics, and writes them as a three-level XML tree. The outer keys,
 * and the consensus keys with their spaces removed, become element names, so both must be valid
 * XML names or CreateElement throws. Each consensus element receives eight rounded statistics as
 * child elements. The list of strings paired with each statistics list is not written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Bioinformatics
{
	public class MajorityVoteData : MyData<Dictionary<string, 
		Dictionary<string, KeyValuePair<List<string>, List<double>>>>>
	{
		public MajorityVoteData()
		{
			type = typeof( MajorityVoteData );
		}

		public MajorityVoteData(
			Dictionary<string, Dictionary<string, KeyValuePair<List<string>, List<double>>>> value,
			string name )
		{
			type = typeof( MajorityVoteData );
			this.name = name;
			this.value = value;
		}

		#region XML
		public override void saveToXML( XmlDocument document, XmlNode root, out XmlNode createdNode )
		{
			XmlNode node = document.CreateElement( name );
			// Create the attribute type.
			XmlAttribute att = document.CreateAttribute( "type" );
			att.InnerText = type.ToString();
			node.Attributes.Append( att );

			for ( int c = 0; c < value.Count; c++ )
			{
				XmlNode parameterCombination = document.CreateElement( value.ElementAt( c ).Key );
				for ( int c1 = 0; c1 < value.ElementAt(c).Value.Count; c1++ )
				{
					// Example: a consensus key of "Vote A" becomes the element name "VoteA".
					string certainConsensus = value.ElementAt(c).Value.ElementAt(c1).Key;
					certainConsensus = certainConsensus.Replace( " ", "" );
					XmlNode consensus = document.CreateElement( certainConsensus );
					XmlNode accuracy = document.CreateElement( "AccuracyMajorityVote" );
					// The statistics list needs at least eight entries, read by index: 2 is
					// majority-vote accuracy, 3 overall accuracy, 0 specificity and 1 sensitivity,
					// then 6, 7, 4 and 5 give std1 to std4. Each value is rounded to four
					// decimals, so 0.123456 is written as 0.1235, formatted with the current
					// culture.
					accuracy.InnerText = Math.Round(value.ElementAt(c).Value.ElementAt(c1).Value.Value[2], 4).ToString();
					consensus.AppendChild( accuracy );
					XmlNode accuracy1 = document.CreateElement( "OverallAccuracy" );
					accuracy1.InnerText = Math.Round(value.ElementAt(c).Value.ElementAt(c1).Value.Value[3], 4).ToString();
					consensus.AppendChild( accuracy1 );
					XmlNode specifity = document.CreateElement( "Specificity" );
					specifity.InnerText = Math.Round(value.ElementAt(c).Value.ElementAt(c1).Value.Value[0], 4).ToString();
					consensus.AppendChild( specifity );
					XmlNode sensitivity = document.CreateElement( "Sensitivity" );
					sensitivity.InnerText = Math.Round(value.ElementAt(c).Value.ElementAt(c1).Value.Value[1], 4).ToString();
					consensus.AppendChild( sensitivity );

					XmlNode std1 = document.CreateElement( "std1" );
					std1.InnerText = Math.Round(value.ElementAt(c).Value.ElementAt(c1).Value.Value[6], 4).ToString();
					consensus.AppendChild( std1 );
					XmlNode std2 = document.CreateElement( "std2" );
					std2.InnerText = Math.Round(value.ElementAt(c).Value.ElementAt(c1).Value.Value[7], 4).ToString();
					consensus.AppendChild( std2 );
					XmlNode std3 = document.CreateElement( "std3" );
					std3.InnerText = Math.Round(value.ElementAt(c).Value.ElementAt(c1).Value.Value[4], 4).ToString();
					consensus.AppendChild( std3 );
					XmlNode std4 = document.CreateElement( "std4" );
					std4.InnerText = Math.Round(value.ElementAt(c).Value.ElementAt(c1).Value.Value[5], 4).ToString();
					consensus.AppendChild( std4 );

					parameterCombination.AppendChild( consensus );
				}
				node.AppendChild( parameterCombination );
			}
			root.AppendChild( node );

			createdNode = node;
		}
		#endregion
	}
}
