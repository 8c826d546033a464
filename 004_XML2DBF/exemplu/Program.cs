/*
 * Writes ARTICOLE.dbf and NOTE.dbf into the folder given as the first command-line argument, from
 * rows of strings built here. SetPath runs before both writes.
 */
using System;
using System.Collections;
using XML2DBF;

// Exemplu: scrie in dosarul dat doua tabele FoxPro, articolele si notele contabile, din randuri construite aici.
static class Program
{
    static void Main(string[] args)
    {
        DBFConverter.SetPath(args[0]);

        ArrayList articole = new ArrayList();
        // Each article row holds eleven string values, and an empty string stands for a field with
        // no value.
        articole.Add(new ArrayList { "A001", "Cafea boabe 1kg", "buc", "19", "01", "Marfuri", "54.6218", "65", "5941234567890", "2", "Bacanie" });
        articole.Add(new ArrayList { "A002", "Apa plata 0.5l", "buc", "9", "01", "Marfuri", "1.8349", "2", "", "24", "Bauturi" });
        DBFConverter.CreateAndInsertArticole(articole, "ARTICOLE");

        ArrayList note = new ArrayList();
        // Each accounting note row holds nine string values, with empty strings where a field has
        // no value.
        note.Add(new ArrayList { "12", "4111", "707", "1190.00", "", "", "2024-03-15", "Vanzare marfa factura 12", "" });
        note.Add(new ArrayList { "13", "5311", "4111", "500.50", "4.9750", "100.60", "2024-03-18", "Incasare factura 12", "Casa" });
        DBFConverter.CreateAndInsertArticoleContabile(note, "NOTE");

        Console.WriteLine("Scrise: " + args[0] + "/ARTICOLE.dbf, " + args[0] + "/NOTE.dbf");
    }
}
