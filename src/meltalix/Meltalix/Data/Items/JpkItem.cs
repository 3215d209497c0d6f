/*
 * One loaded JPK file: its name, its period on the first day of the month, its parsed rows and its
 * stored record.
 */
using Meltalix.DB.Model;
using System;
using System.Collections.Generic;

namespace Meltalix.Data.Items
{
    public class JpkItem
    {
        public string NazwaPliku { get; set; }
        public DateTime Okres { get; set; }
        public List<JpkRowItem> Items { get; } = new List<JpkRowItem>();
        public JpkFile JpkFile { get; set; }
    }
}
