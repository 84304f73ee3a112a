namespace IXVEVO.ProactiveServices.Ccl.VariablesManagement
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Описывает исключение, вызванное, когда переменная модуля в коде жестко задана, а средствами
    /// API выполняется попытка ее изменить
    /// </summary>
    [Serializable]
    public sealed class CannotSetHardcodedVariableException : Exception
    {
        /// <summary>
        /// Инициализирует экземпляр исключения <see cref="CannotSetHardcodedVariableException"/> 
        /// </summary>
        /// <param name="info">Данные о сериализованном экземпляре</param>
        /// <param name="context">Контекст сериализации</param>
        private CannotSetHardcodedVariableException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        ///  Инициализирует экземпляр исключения <see cref="CannotSetHardcodedVariableException"/>
        /// </summary>
        public CannotSetHardcodedVariableException()
        {
        }

        /// <summary>
        /// Инициализирует экземпляр исключения <see cref="CannotSetHardcodedVariableException"/> определенным сообщением
        /// </summary>
        /// <param name="message">Сообщение об ошибке</param>
        public CannotSetHardcodedVariableException(string message) : base(message)
        {
        }

        /// <summary>
        /// Инициализирует экземпляр исключения <see cref="CannotSetHardcodedVariableException"/> определенным сообщением
        /// и исключением, вызвавшим данное исключение
        /// </summary>
        /// <param name="message">Сообщение об ошибке</param>
        /// <param name="innerException">Экземпляр исключения, вызвавший данное исключение</param>
        public CannotSetHardcodedVariableException(string message, System.Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Инициализирует экземпляр исключения <see cref="CannotSetHardcodedVariableException"/> определенным сообщением,
        /// исключением, вызвавшим данное исключение, и именем переменной, для которой была сгенерирована ошибка
        /// </summary>
        /// <param name="message">Сообщение об ошибке</param>
        /// <param name="innerException">Экземпляр исключения, вызвавший данное исключение</param>
        /// <param name="variable">Переменная, для которой была сгенерирована ошибка</param>
        public CannotSetHardcodedVariableException(string message, System.Exception innerException, string variable)
            : base(message, innerException)
        {
            // Only this constructor sets the variable name. The other public constructors leave it
            // null, so code that reads Variable must allow for null. The value is stored as given,
            // with no check for null or empty.
            this.variable = variable;
        }

        /// <summary>
        /// Полное имя переменной модуля
        /// </summary>
        public string Variable
        {
            // The name is kept in a plain field that is never written to SerializationInfo, and
            // the private deserialization constructor does not read it back. An instance that
            // crosses a serialization boundary, such as between application domains, therefore
            // reports null here even if it was set before.
            get
            {
                return this.variable;
            }
        }

        /// <summary>
        /// Полное имя переменной модуля
        /// </summary>
        private string variable;
    }
}
