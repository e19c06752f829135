/*
 * Obtains the Visual Studio automation object from the package's service provider and re-raises
 * its document-opened, document-closing and text-editor line-changed events through this class's
 * own events. The constructor wires everything up, so the events fire as soon as construction
 * succeeds.
 */
using EnvDTE;
using Microsoft.VisualStudio.Shell;
using System;

namespace FenreRix.VSInterop
{
    /// <summary>
    /// A class used to access Visual Studio features
    /// </summary>
    public class VSInterop17 : IVSInterop
    {
        #region Private Fields

        private EnvDTE80.DTE2 dte;

        /// <summary>
        /// Keeping the event source objects in fields holds references to them for this instance's
        /// lifetime; otherwise they could be collected and the handlers stop firing.
        /// </summary>
        private Events events;

        private DocumentEvents documentEvents;

        private TextEditorEvents textEditorEvents;

        #endregion Private Fields

        #region Public Events

        public event DocumentEventHandler DocumentOpened;

        public event DocumentEventHandler DocumentClosing;

        public event TextEditorLineChangedEventHandler TextEditorLineChanged;

        #endregion Public Events

        #region Public Constructors
        /// <summary>
        /// Initialize VSInterop
        /// </summary>
        /// <param name="package">Some of our Visual Studio Extension package</param>
        public VSInterop17(object package)
        {
            // If package is not an IServiceProvider this throws here; if the service is not a
            // DTE2, dte is null and the next line throws.
            dte = (package as IServiceProvider).GetService(typeof(Microsoft.VisualStudio.Shell.Interop.SDTE)) as EnvDTE80.DTE2;

            events = dte.Events;
            documentEvents = events.DocumentEvents;
            textEditorEvents = events.TextEditorEvents;

            // Nothing here unsubscribes these handlers.
            documentEvents.DocumentOpened += OnDocumentOpened;
            documentEvents.DocumentClosing += OnDocumentClosing;
            textEditorEvents.LineChanged += OnLineChanged;
        }
        #endregion Public Constructors

        #region Private Methods

        private void OnDocumentOpened(Document Document)
        {
            // With no subscribers, the null-conditional call silently drops the event.
            DocumentOpened?.Invoke(Document);
        }

        private void OnDocumentClosing(Document Document)
        {
            DocumentClosing?.Invoke(Document);
        }

        private void OnLineChanged(TextPoint StartPoint, TextPoint EndPoint, int Hint)
        {
            // Hint is passed through unchanged.
            TextEditorLineChanged?.Invoke(StartPoint, EndPoint, Hint);
        }

        #endregion Private Methods
    }
}
