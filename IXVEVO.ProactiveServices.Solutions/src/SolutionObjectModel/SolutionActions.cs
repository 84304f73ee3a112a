using System;
using System.Collections.Specialized;
using System.Reflection;
using System.Collections.Generic;

namespace IXVEVO.ProactiveServices.Solutions.SolutionObjectModel {
	public class SolutionActions
	{
		#region Private member(s) :

		private StatementsCollection  m_statements; 
		private AttributesDictionary  m_attributes;
		private StringCollection      m_onComplete; 

		// Attribute name constants.
		private const string CreateRestorePointAttributeConstant 		 = "CreateRestorePoint";
		private const string RebootFlagAttributeConstant 				 = "RebootFlag";
		private const string AdminFlagAttributeConstant 				 = "AdminFlag";
		private const string NoPrintFlagAttributeConstant 				 = "NoPrintFlag";
		private const string ConnectedToInternetFlagAttributeConstant    = "ConnectedToInternet";
		#endregion

		/// <summary>
		/// Constructor : Initialize a Solution Actions instance.
		/// </summary>
		internal SolutionActions()
		{			
			m_onComplete = new StringCollection();
			m_statements = new StatementsCollection();
			m_attributes = new AttributesDictionary();
		}

		/// <summary>
		/// Gets a collection of statements
		/// </summary>
		public StatementsCollection StatementsCollection
		{
			get 
			{ 
				return m_statements;
			}
		}

		/// <summary>
		/// Gets a collection of attributes
		/// </summary>
		public AttributesDictionary AttributesCollection
		{
			get 
			{ 
				return m_attributes;
			}
		}

		public bool NeedsToCreateRestorePoint
		{
			get
			{ 
				// Only the key's presence counts here, whatever its value; RestorePointName then
				// reads its first value.
				return m_attributes.ContainsKey(CreateRestorePointAttributeConstant);
			}
		}

		public bool IsRebootFlagSet
		{
			get
			{ 
				return IsBooleanFlagSet(RebootFlagAttributeConstant);
			}
		}

		public bool IsAdminFlagSet
		{
			get
			{ 
				return IsBooleanFlagSet(AdminFlagAttributeConstant);
			}
		}

		public bool IsNoPrintFlagSet
		{
			get
			{ 
				return IsBooleanFlagSet(NoPrintFlagAttributeConstant);
			}
		}

		public bool IsConnectedToInternetFlagSet
		{
			get
			{ 
				return IsBooleanFlagSet(ConnectedToInternetFlagAttributeConstant);
			}
		}

		public string RestorePointName
		{
			get
			{ 
				// This throws if the attribute is absent, so NeedsToCreateRestorePoint should be
				// checked first.
				return m_attributes[CreateRestorePointAttributeConstant].Values[0];
			}
		}

		/// <summary>
		/// Returns an enumerator to iterate trough OnComplete actions.
		/// </summary>
		public StringCollection OnComplete
		{
			get { return m_onComplete; }
		}

		/// <summary>
		/// Returns the actions of the chosen case of sw, or null when an earlier prompt stores into
		/// sw's control variable or no case is chosen. An earlier prompt means one between the last executed action and
		/// sw.
		/// </summary>
		public ActionsCollection CaseActionsThatWillBeExecuted(Switch sw, Action lastActionExecuted)
		{
			if (sw == null)
			{
				ParameterInfo[] info = MethodInfo.GetCurrentMethod().GetParameters();

				throw new ArgumentNullException(info[0].Name);
			}

			ActionsCollection subActions = null;
			bool promptFound=false;
			bool foundPrevSwitch=false;
			// One enumerator is shared by both loops, so the second loop carries on from where the
			// search for the last action stopped.
			List<Statement>.Enumerator itor = this.StatementsCollection.GetEnumerator();

			if(lastActionExecuted != null)
			{
				bool foundPrevAction=false;
				while(!foundPrevAction &&  itor.MoveNext())
				{
					Statement statement = itor.Current;
					if(statement is Switch)
					{
						Switch subSw = statement as Switch;
						foundPrevSwitch = (subSw.SequenceId == sw.SequenceId);
						if(!foundPrevSwitch)
						{
							Dictionary<string, Case>.ValueCollection.Enumerator itorSubCase = subSw.Cases.Values.GetEnumerator();

							while(!foundPrevAction && itorSubCase.MoveNext())
							{
								List<Action>.Enumerator itorAction = itorSubCase.Current.Actions.GetEnumerator();

								while(!foundPrevAction && itorAction.MoveNext())
								{
									foundPrevAction = (itorAction.Current.SequenceId == lastActionExecuted.SequenceId);
								}
							}
						}
					}
					else
					{
						Action action = statement as Action;
						foundPrevAction = (action.SequenceId == lastActionExecuted.SequenceId);

					}
				}
			}

			// MoveNext runs before the foundPrevSwitch test, so one extra statement is consumed
			// after sw is found.
			while(itor.MoveNext() && ! foundPrevSwitch)
			{
				Statement statement = itor.Current;
				if(statement is Switch)
				{
					Switch subSw = statement as Switch;
					foundPrevSwitch = (subSw.SequenceId == sw.SequenceId);
					if(!foundPrevSwitch)
					{
						// The recursion returns null when a prompt inside the nested switch sets
						// sw's variable; all of its cases are then scanned.
						if(CaseActionsThatWillBeExecuted(subSw, lastActionExecuted) == null)
						{
							foreach(Case Case in subSw.Cases.Values)
							{
								foreach(Action action in Case.Actions)
								{
									if (action.Type == ActionType.Prompt)
									{
										// We should explain this magic trick wich is automatically checking for the prompt store a variable when this value is the same the ones that control the parent SWITCH.
										promptFound |= (GetParameterValue(action, "StoreAs") == sw.ControlVariable);
									}
								}
							}
						}
						else if (subSw.CaseToExecute != null)
						{
							foreach(Action action in subSw.CaseToExecute.Actions)
							{
								if (action.Type == ActionType.Prompt)
								{
									// We should explain this magic trick wich is automatically checking for the prompt store a variable when this value is the same the ones that control the parent SWITCH.
									promptFound |= (GetParameterValue(action, "StoreAs") == sw.ControlVariable);
								}
							}
						}
					}
				}
				else
				{
					Action action = statement as Action;

					if (action.Type == ActionType.Prompt)
					{
						// promptFound stays set once any prompt seen stores into the control
						// variable.
						promptFound |= (GetParameterValue(action, "StoreAs") == sw.ControlVariable);
					}
				}
				
				
			}

			if (!promptFound && sw.CaseToExecute != null)
			{
				subActions = sw.CaseToExecute.Actions;
			}

			return subActions;
		}
		/// <summary>
		/// Gets is the attribute exists and is valid.
		/// </summary>
		/// <param name="attributeName">Attribute's name.</param>
		/// <returns>The boolean value of the given attribute. True if the attribute is set to true.</returns>
		private bool IsBooleanFlagSet(string attributeName)
		{
			bool returnValue = false;
			// A flag counts as set only when its first value is exactly "1"; any other value, or
			// no attribute, reads as false.
			if (m_attributes.ContainsKey(attributeName) && m_attributes[attributeName].Values[0] == "1")
			{
				returnValue = true;
			}
			return returnValue;
		}

		/// <summary>
		/// Gets the value of the given parameter contained in the given action.
		/// </summary>
		/// <param name="action">The action which contain the parameter.</param>
		/// <param name="parameterName">The name of the parameter.</param>
		/// <returns>The parameter if found, null otherwise.</returns>
		protected string GetParameterValue(Action action, string parameterName)
		{
			Parameter parameter;
			string paramValue = null;
			if (action.Parameters.TryGetValue(parameterName, out parameter))
			{
				// Only the first value is returned; a parameter with no values throws here.
				paramValue = parameter.Values[0];
			}

			return paramValue;
		}
	}
}
