// Stand-in for the Fireball code editor (not served by NuGet): the document model behind
// CodeEditorControl. It keeps the text, its lines, the undo steps and the modified flag.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Fireball.Syntax
{
    public class SyntaxDocument : Component
    {
        private readonly List<string> undoBuffer = new List<string>();
        private string text = "";

        /// <summary>Raised whenever the text changes.</summary>
        public event EventHandler Change;

        public SyntaxDocument(IContainer container)
        {
            container.Add(this);
        }

        public SyntaxParser Parser { get; } = new SyntaxParser();

        public int MaxUndoBufferSize { get; set; } = 1000;

        public bool Modified { get; set; }

        /// <summary>Number of edits that can be undone; setting it drops the newer ones.</summary>
        public int UndoStep
        {
            get { return undoBuffer.Count; }
            set { if (value < undoBuffer.Count) undoBuffer.RemoveRange(value, undoBuffer.Count - value); }
        }

        /// <summary>Setting the whole text loads a new document: the undo steps start again.</summary>
        public string Text
        {
            get { return text; }
            set
            {
                undoBuffer.Clear();
                SetText(value ?? "");
            }
        }

        public string[] Lines
        {
            get { return text.Replace("\r\n", "\n").Split('\n'); }
            set { Text = string.Join("\r\n", value); }
        }

        /// <summary>An edit made in the editor: the old text becomes one undo step.</summary>
        internal void Edit(string newText)
        {
            if (newText == text) return;
            undoBuffer.Add(text);
            if (undoBuffer.Count > MaxUndoBufferSize) undoBuffer.RemoveAt(0);
            Modified = true;
            SetText(newText);
        }

        internal void Undo()
        {
            if (undoBuffer.Count == 0) return;
            string last = undoBuffer[undoBuffer.Count - 1];
            undoBuffer.RemoveAt(undoBuffer.Count - 1);
            Modified = true;
            SetText(last);
        }

        private void SetText(string value)
        {
            if (value == text) return;
            text = value;
            Change?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>Holds the language the document is read in; a text box has no colouring to apply.</summary>
    public class SyntaxParser
    {
        public Language Language { get; private set; }

        public void Init(Language language)
        {
            Language = language;
        }
    }

    public class Language
    {
        public readonly string Name;

        public Language(string name)
        {
            Name = name;
        }
    }
}
