using System.Collections.Generic;

namespace Studio.Windows.IDictImporter
{
    // A dictionary source that WordGenius loads by name from its settings.
    public interface IImporter
    {
        IList<string> Import(int MinLength, int MaxLength, bool NoShortWord);
        float Progress();
    }
}
