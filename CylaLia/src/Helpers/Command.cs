/*
 * Wraps delegates as an ICommand so that view models can bind actions. The parameterless and
 * single-action constructors chain to the two-delegate one, and CanExecute defaults to true.
 * Command<T> casts the untyped parameter to T before calling the typed delegates, so a parameter
 * of another type throws InvalidCastException when the command runs.
 */
using System;
using System.Windows.Input;

namespace CylaLia.Helpers
{
    public class Command : ICommand
    {
        readonly Action<object> execute;
        readonly Func<object, bool> canExecute;

        /// <summary>
        /// The parameter is discarded.
        /// </summary>
        public Command(Action execute) : this(o => execute()) { }

        public Command(Action<object> execute) : this(execute, o => true) { }

        public Command(Action<object> execute, Func<object, bool> canExecute)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => canExecute(parameter);

        public void Execute(object parameter) => execute(parameter);
    }

    public sealed class Command<T>:Command
    {
        /// <summary>
        /// The null check runs after the base constructor has stored the wrapping lambda, but it
        /// still rejects a null delegate before the instance can be used.
        /// </summary>
        public Command(Action<T> execute)
            : base(o => execute((T)o))
        {
            if (execute == null)
                throw new ArgumentNullException("execute");
        }

        public Command(Action<T> execute, Func<T, bool> canExecute)
            : base(o => execute((T)o), o => canExecute((T)o))
        {
            if (execute == null)
                throw new ArgumentNullException("execute");
            if (canExecute == null)
                throw new ArgumentNullException("canExecute");
        }
    }
}
