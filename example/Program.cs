using System;
using QBQFillLib;
using QBQFillLib.Stubs;

if (args.Length == 0)
{
    Console.Error.WriteLine("usage: example COMPANYFILE [ITEM...]");
    return 1;
}

// With QuickBooks on Windows this is `new QFill()`; here it is the stand-in control.
var control = new QFillControl();
QFill fill = control;
fill.let_Font(new OleFont { Name = "Tahoma", Size = 8 });
fill.SetCompanyFile(args[0]);
Console.WriteLine($"Company file: {control.CompanyFile}");
Console.WriteLine($"Font: {control.Font.Name}");

fill.SelectionChanged += itemText => Console.WriteLine($"Selected: {itemText}");
fill.ListEmptied += () => Console.WriteLine("List emptied");

// Each item after the company file fires SelectionChanged once.
for (var i = 1; i < args.Length; i++)
{
    control.Select(args[i]);
}
control.EmptyList();
// Unadvises the sinks still connected, so no handler runs after this.
control.Dispose();
return 0;
