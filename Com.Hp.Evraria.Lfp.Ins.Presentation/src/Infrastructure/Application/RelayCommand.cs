using System;
using System.Diagnostics;
using System.Windows.Input;

namespace Com.Hp.Evraria.Lfp.Ins.Infrastructure.Application
{
    /// <summary>
    /// Relay Command implementation using delegates
    /// </summary>
    public class RelayCommand : ICommand
    {
        /// <summary>
        /// A delegate that wraps the command to execute.
        /// </summary>
        private readonly Action<object> execute;

        /// <summary>
        /// A delegate that wraps the predicate that checks if the command can execute.
        /// </summary>
        private readonly Predicate<object> canExecute;

        /// <summary>
        /// Initializes a new instance of the <see cref="RelayCommand"/> class.
        /// </summary>
        /// <param name="execute">A delegate that wraps the command to execute.</param>
        public RelayCommand(Action<object> execute)
            : this(execute, (Predicate<object>)null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RelayCommand"/> class.
        /// </summary>
        /// <param name="execute">A delegate that wraps the command to execute.</param>
        /// <param name="canExecute">A delegate that contains the predicate that checks if the command can execute.</param>
        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            // Failing here at construction keeps Execute from ever calling a null delegate later.
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }

            this.execute = execute;
            this.canExecute = canExecute;
        }
        
        /// <summary>
        /// Determines whether the command can execute.
        /// </summary>
        /// <param name="parameter">A command state or parameter.</param>
        /// <returns>True if command can be executed, false otherwise.</returns>
        [DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            // With no predicate the command is always enabled.
            return this.canExecute != null ? this.canExecute(parameter) : true;
        }

        /// <summary>
        /// Event that is raised when can execute has changed.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
                // The handler is not stored on this instance; WPF raises it whenever
                // CommandManager suggests a requery, so CanExecute is re-evaluated after input or
                // focus changes without this class raising anything itself.
                CommandManager.RequerySuggested += value;
            }

            remove
            {
                // Must mirror the add accessor so the same handler is removed from CommandManager.
                CommandManager.RequerySuggested -= value;
            }
        }
        
        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="parameter">A command state or parameter.</param>
        public void Execute(object parameter)
        {
            this.execute(parameter);
        }
    }
}
