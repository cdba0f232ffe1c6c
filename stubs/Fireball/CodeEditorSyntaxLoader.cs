// Stand-in for the Fireball code editor (not served by NuGet): the languages a document can be
// read in.
using Fireball.Syntax;

namespace Fireball.CodeEditor.SyntaxFiles
{
    public enum SyntaxLanguage
    {
        CSharp
    }

    public static class CodeEditorSyntaxLoader
    {
        public static Language GetLanguageFrom(SyntaxLanguage language)
        {
            return new Language(language.ToString());
        }
    }
}
