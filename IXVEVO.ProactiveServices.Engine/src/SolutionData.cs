using System;
using System.Reflection;

namespace IXVEVO.ProactiveServices.Engine
{
    /// <summary>
    /// Base class for one typed operand of a rule condition; derived classes parse the text once at
    /// construction and then answer the comparison operators they support.
    /// </summary>
    internal abstract class SolutionData
    {
        #region Fields

        /// <summary>
        /// Holds the slice of the acquired text that the comparison works on, before any lowering
        /// or parsing by a derived class.
        /// </summary>
        protected string m_actualData;

        #endregion

        #region Binary Interface

        /// <summary>
        /// Called only after VerifyData has accepted the right value, so overrides may cast it to
        /// their own type without a null check.
        /// </summary>
        protected abstract bool Equal(SolutionData rightValue);
        
        protected abstract bool NotEqual(SolutionData rightValue);
        
        #endregion
        
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public SolutionData()
        {
        }
        #endregion
        #region Properties

        /// <summary>
        /// Returns the actual data content. It will be extracted from the entire original data acquired (if necessary).
        /// </summary>
        public string actualData
        {
            get
            {
                return this.m_actualData;
            }
        }


        #endregion

        #region Public Methods

        /// <summary>
        /// The comparison on all solution relationships that require only one value type 
        /// (unary relationsip like last week, next day).
        /// </summary>
        /// <param name="rel">The unary relation of the comparison.</param>
        /// <returns></returns>
        public EvaluationResult UnaryCompare(IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.UnaryOperator rel)
        {
            // An operator with no matching case leaves this false, so an unknown unary operator
            // reports Failure rather than Error.
            bool compareResult = false;
            // Stays Error only when the operation throws InvalidOperationException, meaning this
            // data type does not support it.
            EvaluationResult evaluationResult = EvaluationResult.Error;

            try
            {
                switch (rel)
                {
                    case IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.UnaryOperator.HPNextWeek:
                        compareResult = this.NextWeek();
                        break;
                    case IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.UnaryOperator.HPNextMonth:
                        compareResult = this.NextMonth();
                        break;
                    case IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.UnaryOperator.HPNextYear:
                        compareResult = this.NextYear();
                        break;
                    case IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.UnaryOperator.HPPreviousWeek:
                        compareResult = this.PreviousWeek();
                        break;
                    case IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.UnaryOperator.HPPreviousMonth:
                        compareResult = this.PreviousMonth();
                        break;
                    case IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.UnaryOperator.HPPreviousYear:
                        compareResult = this.PreviousYear();
                        break;
                }

                // Reached only when no exception was thrown; Success and Failure both mean the
                // comparison actually ran.
                evaluationResult = compareResult ? EvaluationResult.Success : EvaluationResult.Failure;
            }
            catch (InvalidOperationException)
            {
            }
            return evaluationResult;
        }

        /// <summary>
        /// The comparison on all solution relationships that require two operands 
        /// (binary relationship like contains, equals).
        /// </summary>
        /// <param name="rel">The binary relation of the comparison.</param>
        /// <param name="rightValue">The right-side value.</param>
        /// <returns></returns>
        public EvaluationResult BinaryCompare(IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.BinaryOperator rel, SolutionData rightValue)
        {
            // An operator with no matching case reports Failure, not Error.
            bool compareResult = false;
            // Error is returned when the right value is null, fails VerifyData, or the operator is
            // unsupported for this type.
            EvaluationResult evaluationResult = EvaluationResult.Error;

            // VerifyData runs first because the overrides cast the right value to their own type,
            // and some overrides adjust both operands here before comparing.
            if (rightValue != null && this.VerifyData(rightValue))
            {
                try
                {
                    switch (rel)
                    {
                        // IS and Equals share one implementation.
                        case IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.BinaryOperator.IS:
                        case IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.BinaryOperator.Equals:
                            compareResult = this.Equal(rightValue);
                            break;

                        case IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.BinaryOperator.IsNot:
                            compareResult = this.NotEqual(rightValue);
                            break;

                        case IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.BinaryOperator.Smaller:
                            compareResult = this.Smaller(rightValue);
                            break;

                        case IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.BinaryOperator.Greater:
                            compareResult = this.Greater(rightValue);
                            break;

                        case IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.BinaryOperator.SmallerOrEqual:
                            compareResult = this.SmallerOrEqual(rightValue);
                            break;

                        case IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.BinaryOperator.GreaterOrEqual:
                            compareResult = this.GreaterOrEqual(rightValue);
                            break;

                        // Like and NotLike map to Matches and NotMatches; for strings these are
                        // regular expression tests, not wildcard tests.
                        case IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.BinaryOperator.Like:
                            compareResult = this.Matches(rightValue);
                            break;

                        case IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.BinaryOperator.NotLike:
                            compareResult = this.NotMatches(rightValue);
                            break;

                        case IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.BinaryOperator.Contains:
                            compareResult = this.Contains(rightValue);
                            break;

                        case IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.BinaryOperator.BeginsWith:
                            compareResult = this.StartsWith(rightValue);
                            break;

                        case IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.BinaryOperator.EndsWith:
                            compareResult = this.EndsWith(rightValue);
                            break;
                        case IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.BinaryOperator.HPLastDays:
                            compareResult = this.LastDays(rightValue);
                            break;
                        case IXVEVO.ProactiveServices.Solutions.SolutionObjectModel.BinaryOperator.HPNextDays:
                            compareResult = this.NextDays(rightValue);
                            break;
                    }

                    evaluationResult = compareResult ? EvaluationResult.Success : EvaluationResult.Failure;
                }
                catch (InvalidOperationException)
                {
                }
            }

            return evaluationResult;
        }

        #endregion

        #region Protected Methods (These methods allow the user to specify the relationship on two ordered elements.)

        /// <summary>
        /// If it's 2001, and give 200-204
        /// return ""
        /// If it's 200-204 and give 2001
        /// return ""
        /// </summary>
        /// <param name="startIndex"></param>
        /// <param name="length"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        protected string ExtractString(int startIndex, int length, string value)
        {
            string retVal = string.Empty;

            int valueLength = value.Length;

            // A start equal to the length is allowed and yields an empty string.
            if (startIndex <= valueLength)
            {
                if (startIndex >= 0)
                {
                    if (length >= 0 && length <= (valueLength - startIndex))
                    {
                        retVal = value.Substring(startIndex, length);
                    }
                    else
                    {
                        retVal = value.Substring(startIndex);
                    }
                }
                else if (length >= 0 && length <= valueLength)
                {
                    retVal = value.Substring(0, length);
                }
                else
                {
                    retVal = value;
                }
            }

            return retVal;

        }

        /// <summary>
        /// Determines if this is greater than other. The uncomparable situation 
        /// is pointed out by throwing InvalidOperationException.
        /// </summary>
        /// <param name="rightValue"></param>
        /// <returns></returns>
        protected virtual bool Greater(SolutionData rightValue)
        {
            // Default for types with no ordering; throwing InvalidOperationException is how
            // BinaryCompare learns to report Error, so overrides must not throw it for an ordinary
            // false result.
            throw new System.InvalidOperationException(GetType().ToString() + MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Determines if this is smaller than other. The uncomparable situation 
        /// is pointed out by throwing InvalidOperationException.
        /// </summary>
        /// <param name="rightValue"></param>
        /// <returns></returns>
        protected virtual bool Smaller(SolutionData rightValue)
        {
            throw new System.InvalidOperationException(GetType().ToString() + MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Determines if this is greater than or equal to  other. The uncomparable 
        /// situation is pointed out by throwing InvalidOperationException.
        /// </summary>
        /// <param name="rightValue"></param>
        /// <returns></returns>
        protected virtual bool GreaterOrEqual(SolutionData rightValue)
        {
            throw new System.InvalidOperationException(GetType().ToString() + MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Determines if this is smaller than or equal to  other. The uncomparable 
        /// situation is pointed out by throwing InvalidOperationException.
        /// </summary>
        /// <param name="rightValue"></param>
        /// <returns></returns>
        protected virtual bool SmallerOrEqual(SolutionData rightValue)
        {
            throw new System.InvalidOperationException(GetType().ToString() + MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        ///  Determines if this matches the pattern of the other. 
        /// </summary>
        /// <param name="rightValue"></param>
        /// <returns></returns>
        protected virtual bool Matches(SolutionData rightValue)
        {
            throw new System.InvalidOperationException(GetType().ToString() + MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Determines if this doesn't match the pattern of the other. 
        /// </summary>
        /// <param name="rightValue"></param>
        /// <returns></returns>
        protected virtual bool NotMatches(SolutionData rightValue)
        {
            throw new System.InvalidOperationException(GetType().ToString() + MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        ///  Determines if this contains the pattern of the other. 
        /// </summary>
        /// <param name="rightValue"></param>
        /// <returns></returns>
        protected virtual bool Contains(SolutionData rightValue)
        {
            throw new System.InvalidOperationException(GetType().ToString() + MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Determines if this starts with the pattern of the right value. 
        /// </summary>
        /// <param name="rightValue"></param>
        /// <returns></returns>
        protected virtual bool StartsWith(SolutionData rightValue)
        {
            throw new System.InvalidOperationException(GetType().ToString() + MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Determines if this ends with the pattern of the right value. 
        /// </summary>
        /// <param name="rightValue"></param>
        /// <returns></returns>
        protected virtual bool EndsWith(SolutionData rightValue)
        {
            throw new System.InvalidOperationException(GetType().ToString() + MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 作为Solution结果条件过滤的判别时，日期格式的右值与当前时间的关系。
        /// and this method will determine if the date before the right value:
        /// </summary>
        /// <param name="rightValue"></param>
        /// <returns></returns>
        protected virtual bool LastDays(SolutionData rightValue)
        {
            throw new System.InvalidOperationException(GetType().ToString() + MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 作为Solution结果条件过滤的判别时，日期格式的右值与当前时间的关系。
        /// and this method will determine if the date after the right value:
        /// </summary>
        /// <param name="rightValue"></param>
        /// <returns></returns>
        protected virtual bool NextDays(SolutionData rightValue)
        {
            throw new System.InvalidOperationException(GetType().ToString() + MethodBase.GetCurrentMethod().Name);
        }
        
        /// <summary>
        /// Determines if this expression represents the time after now 
        /// and for different comparison type, the element is different.
        /// The comparison only uses the year field of the DateTime.
        /// </summary>
        /// <returns></returns>
        /// <remarks>The null tuple is not returned</remarks>
        protected virtual bool NextYear()
        {
            throw new System.InvalidOperationException(GetType().ToString() + MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Determines if this expression represents the time after now 
        /// and for different comparison type, the element is different.
        /// The comparison uses the year and month fields of the DateTime.
        /// </summary>
        /// <returns></returns>
        /// <remarks>The null tuple is not returned</remarks>
        protected virtual bool NextMonth()
        {
            throw new System.InvalidOperationException(GetType().ToString() + MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Determines if this expression represents the time after now 
        /// and for different comparison type.
        /// The comparison uses the year and week fields of the DateTime.
        /// </summary>
        /// <returns></returns>
        /// <remarks>The null tuple is not returned</remarks>
        protected virtual bool NextWeek()
        {
            throw new System.InvalidOperationException(GetType().ToString() + MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Determines if this expression represents the time before now 
        /// and for different comparison type.
        /// The comparison uses only the year field of the DateTime.
        /// </summary>
        /// <returns></returns>
        /// <remarks>The null tuple is not returned</remarks>
        protected virtual bool PreviousYear()
        {
            throw new System.InvalidOperationException(GetType().ToString() + MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Determines if this expression represents the time before now 
        /// and for different comparison type.
        /// The comparison uses both the year and month fields of the DateTime.
        /// </summary>
        /// <returns></returns>
        /// <remarks>The null tuple is not returned</remarks>
        protected virtual bool PreviousMonth()
        {
            throw new System.InvalidOperationException(GetType().ToString() + MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Determines if this expression represents the time before now 
        /// and for different comparison type.
        /// The comparison uses the year and week field of the DateTime.
        /// </summary>
        /// <returns></returns>
        /// <remarks>The null tuple is not returned</remarks>
        protected virtual bool PreviousWeek()
        {
            throw new System.InvalidOperationException(GetType().ToString() + MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// This is the place where you verify the data only. 
        /// By default the right value must be of the same data class as this one.
        /// </summary>
        /// <param name="rightValue"></param>
        /// <returns></returns>
        protected virtual bool VerifyData(SolutionData rightValue)
        {
            bool verified = false;

            // Requires the exact runtime type, so a derived instance never matches its base type
            // here.
            if (this.GetType() == rightValue.GetType())
            {
                verified = true;
            }

            return verified;
        }

        /// <summary>
        /// Serial knowledge base uses both string data and version data format.
        /// And serial can contain blank char at the end to make the data compare easy.
        /// </summary>
        /// <param name="leftStr"></param>
        /// <param name="rightStr"></param>
        protected static void MakeSameLength(ref string leftStr, ref string rightStr)
        {
            if (leftStr.Length >= rightStr.Length)
            {
                rightStr = rightStr.PadLeft(leftStr.Length, '0');
            }
            else
            {
                leftStr = leftStr.PadLeft(rightStr.Length, '0');
            }
        }

        #endregion

    }
}
