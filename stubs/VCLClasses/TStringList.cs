// Stands in for the Delphi-style VCLClasses.TStringList: a list of lines that loads from and saves
// to a text file, with only the members the program calls.
using System.Collections.Generic;
using System.IO;

namespace VCLClasses
{
    public class TStringList
    {
        private readonly List<string> FSatirlar = new List<string>();

        public int Count
        {
            get { return FSatirlar.Count; }
        }

        public string this[int AIndex]
        {
            get { return FSatirlar[AIndex]; }
            set { FSatirlar[AIndex] = value; }
        }

        /// <summary>The lines joined with CR LF.</summary>
        public string Text
        {
            get { return string.Join("\r\n", FSatirlar); }
        }

        public void Add(string ASatir)
        {
            FSatirlar.Add(ASatir);
        }

        public void Clear()
        {
            FSatirlar.Clear();
        }

        /// <summary>The list becomes the file's lines.</summary>
        public void LoadFromFile(string ADosyaAdi)
        {
            FSatirlar.Clear();
            FSatirlar.AddRange(File.ReadAllLines(ADosyaAdi));
        }

        /// <summary>Writes every line followed by CR LF.</summary>
        public void SaveToFile(string ADosyaAdi)
        {
            File.WriteAllText(ADosyaAdi, FSatirlar.Count > 0 ? Text + "\r\n" : "");
        }
    }
}
