/*
 * Holds a named, typed attribute whose values are an ordered list of strings. Name and Type start
 * as empty strings rather than null. Values is created once and has no setter, so callers fill it
 * in place.
 */
using System;
using System.Collections.Specialized;

namespace IXVEVO.ProactiveServices.Solutions.SolutionObjectModel
{
	public class Attrib
	{
		#region Private member(s) :
		private StringCollection    m_values;
		private string          m_type;
		private string          m_name;
		#endregion

		/// <summary>
		/// Constructor : Initializes a attrib instance.
		/// </summary>
		public Attrib()
		{						
			m_values = new StringCollection();
			m_name   = "";
			m_type   = "";
		}

		public string Name
		{
			get
			{ 
				return m_name;
			}
			set
			{ 
				m_name = value;
			}
		}

		public string Type
		{
			get
			{ 
				return m_type;
			}
			set
			{ 
				m_type = value;
			}
		}

		public StringCollection Values
		{
			get
			{ 
				return m_values;
			}
		}
	}
}
