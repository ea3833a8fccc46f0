/*
 * Symbol picker that puts one 32x32 button per entry of symbolTable into a flowing panel, plus a
 * "more symbols" button in the bottom panel. Clicking a symbol stores its caption in
 * SelectedSymbol and raises SymbolChanged. The more button stores the sentinel "MORE" instead, so
 * handlers must read SelectedSymbol after the event to tell the cases apart. ShowMoreLink shows or
 * hides the bottom panel holding that button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VELVENEX.Editor.Core.Properties;

namespace VELVENEX.Editor.Core.Controls
{
  public partial class SymbolControl : UserControl
  {
    /// <summary>
    /// Array order is button order in the flow panel. Each string is both a button caption and the
    /// value later reported by SelectedSymbol.
    /// </summary>
    string[] symbolTable = new string[]
    {
        "§", "©", "∑", "€", "£", "≤", "≥", "Ω", "™",
        "α", "π", "ø", "∞", "÷", "×", "®", "℗", "₠", "№",
        "⅓", "⅔", "⅕", "⅖", "⅗", "⅘", "⅙", "⅚", "⅛", "⅜", "⅝", "⅞", "⅟", "℠", "²"

    };

    public SymbolControl()
    {
      InitializeComponent();
      
      foreach (var symbol in symbolTable)
        addSymbolButton(symbol);

      var btn = new GalleryItemButton
      {
        HeaderText = "Więcej symboli...",
        ShowSimpleText = true,
        Dock = DockStyle.Fill,
        Image = Resources.symbol16,
        ButtonImageSize = GalleryItemButton.GalleryItemButtonSize.Large
      };

      pnlBottom.Controls.Add(btn);

      btn.Click += btnMore_Click;
    }

    private void addSymbolButton(string symbol)
    {
      var btn = new GalleryItemButton
      {
        HeaderText = symbol,
        ShowSimpleText = true,
        ButtonImageSize = GalleryItemButton.GalleryItemButtonSize.Regular,
        Font = new System.Drawing.Font("Arial", 12),
        Width = 32,
        Height = 32
      };

      this.flowLayoutPanel.Controls.Add(btn);

      btn.Click += btn_Click;
    }

    void btn_Click(object sender, EventArgs e)
    {
      // The caption is the symbol itself, so reading it back gives the exact text to insert.
      SelectedSymbol = (sender as GalleryItemButton).HeaderText;

      if (SymbolChanged != null)
        SymbolChanged(sender, e);
    }

    void btnMore_Click(object sender, EventArgs e)
    {
      // "MORE" is not a symbol. Listeners must check for it before inserting anything.
      SelectedSymbol = "MORE";

      if (SymbolChanged != null)
        SymbolChanged(sender, e);
    }

    public event EventHandler SymbolChanged;

    public string SelectedSymbol { get; private set; }

    public bool ShowMoreLink
    {
      get
      {
        return this.pnlBottom.Visible;
      }
      set
      {
        this.pnlBottom.Visible = value;
      }
    }
  }
}
