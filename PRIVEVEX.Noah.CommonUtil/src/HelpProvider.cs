/*
 * Lets a WPF element name a help topic through an attached TopicID value and opens that topic when
 * the Help command reaches it. The static constructor binds ApplicationCommands.Help for every
 * FrameworkElement, so the binding exists once the class is first used. CanExecute enables the
 * command only for elements whose topic differs from the default, and Executed passes that topic
 * to Text.LoadHelpText.
 */
using System.Windows;
using System.Windows.Input;
using log4net;
using System.Runtime.CompilerServices;

namespace PRIVEVEX.Noah.CommonUtil
{
	public static class HelpProvider
	{
		/// <summary>
		/// Values are stored per element; an element that was never given one reads back
		/// default(HelpTextID).
		/// </summary>
		public static readonly DependencyProperty TopicIDProperty = DependencyProperty.RegisterAttached("TopicID", typeof(HelpTextID), typeof(HelpProvider));

        [MethodImpl(MethodImplOptions.NoInlining)]
        static HelpProvider()
        {
            CommandManager.RegisterClassCommandBinding(typeof(FrameworkElement), new CommandBinding(
            ApplicationCommands.Help, new ExecutedRoutedEventHandler(Executed), new CanExecuteRoutedEventHandler(CanExecute)));
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = GetTopicID((DependencyObject)sender) != default(HelpTextID);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Executed(object sender, ExecutedRoutedEventArgs e)
		{
			Text.LoadHelpText(GetTopicID((DependencyObject)sender));
		}


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static HelpTextID GetTopicID(DependencyObject obj)
        {
            return (HelpTextID)obj.GetValue(TopicIDProperty);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetTopicID(DependencyObject obj, HelpTextID value)
        {
            obj.SetValue(TopicIDProperty, value);
        }
	}

}
