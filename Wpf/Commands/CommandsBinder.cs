/*
 * Keeps one shared routed command each for Exit, About, Register and Help, and attaches each one
 * to a window together with the Executed and CanExecute handlers of its matching class. Menus and
 * buttons reach the commands through the public properties, while each window must call the Bind
 * method for every command it should handle. In WPF, a routed command that finds no binding along
 * its route reports CanExecute as false, so its controls stay disabled.
 */
using System.Windows;
using System.Windows.Input;

namespace Wpf.Commands
{
    static class CommandsBinder
    {
        /// <summary>
        /// The same static instance must be used by both the command sources and the bindings,
        /// because WPF matches a binding to a command by reference.
        /// </summary>
        private static readonly RoutedCommand _exitCommand = new RoutedCommand("Exit", typeof(CommandsBinder));
        private static readonly RoutedCommand _aboutCommand  = new RoutedCommand("About", typeof(CommandsBinder));
        private static readonly RoutedCommand _registerCommand = new RoutedCommand("Register", typeof(CommandsBinder));
        private static readonly RoutedCommand _helpCommand = new RoutedCommand("Help", typeof(CommandsBinder));

        public static RoutedCommand Exit
        {
            get { return _exitCommand; }
        }

        public static RoutedCommand About
        {
            get { return _aboutCommand; }
        }

        public static RoutedCommand Register
        {
            get { return _registerCommand; }
        }

        public static RoutedCommand Help
        {
            get { return _helpCommand; }
        }

        public static void BindExitCommand(Window window)
        {
            BindCommand(window, _exitCommand,
                        new ExecutedRoutedEventHandler(ExitCommand.Executed),
                        new CanExecuteRoutedEventHandler(ExitCommand.CanExecute));
        }

        public static void BindAboutCommand(Window window)
        {
            BindCommand(window, _aboutCommand,
                        new ExecutedRoutedEventHandler(AboutCommand.Executed),
                        new CanExecuteRoutedEventHandler(AboutCommand.CanExecute));
        }

        public static void BindRegisterCommand(Window window)
        {
            BindCommand(window, _registerCommand,
                        new ExecutedRoutedEventHandler(RegisterCommand.Executed),
                        new CanExecuteRoutedEventHandler(RegisterCommand.CanExecute));
        }

        public static void BindHelpCommand(Window window)
        {
            BindCommand(window, _helpCommand,
                        new ExecutedRoutedEventHandler(HelpCommand.Executed),
                        new CanExecuteRoutedEventHandler(HelpCommand.CanExecute));
        }

        /// <summary>
        /// Every call adds a new binding to the window, so calling one Bind method twice on the
        /// same window registers the same handlers twice.
        /// </summary>
        private static void BindCommand(Window window, ICommand command, ExecutedRoutedEventHandler executed, CanExecuteRoutedEventHandler canExecute)
        {
            CommandBinding commandBinding = new CommandBinding(command, executed, canExecute);
            window.CommandBindings.Add(commandBinding);
        }

    }
}
