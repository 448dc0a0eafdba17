/*
 * Keeps a list of menus and lays out a borderless 480x272 view: a title label, six menu buttons in
 * a two-row grid, and Home, More and Back buttons down the right edge, each wired to its own click
 * handler. MenuBuild fills the menus first and then their items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DPI.Menu;
using DPI.Controls;
using DPI.Controls.Buttons;

namespace DPI.Menu
{
	public partial class cMenu : View.DView
	{
        /// <summary>
        /// The index is read from Count before Add, so it matches the new entry's position; with
        /// three menus stored, it becomes 3.
        /// </summary>
        private void AddMenu(ref int MenuIndexByName, MenuStruct MenuItems)
        {
            // Add the Menu to the internal Menu List, return the Index of the item in the list
            MenuIndexByName = this.Menus.Count;
            this.Menus.Add(MenuItems);
        }

		private void RemoveMenu(ref int MenuIndexByName, MenuStruct MenuItemsOld, MenuStruct MenuItemsNew)
		{
			// Replace one Menu with another
			this.Menus.Remove(MenuItemsOld); // This gets rid of the old Menu
			// After the removal, the index must lie between 0 and Count, or Insert throws.
			this.Menus.Insert(MenuIndexByName, MenuItemsNew); // Place the New Menu into the old location
		}

        protected override void Dispose(bool disposing)
        {
            // The components container can be null when no designer components were created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(cMenu));
			this.MenuLabel = new System.Windows.Forms.Label();
            this.bc1 = new DPI.Controls.Buttons.bcBase();
            this.bc2 = new DPI.Controls.Buttons.bcBase();
            this.bc3 = new DPI.Controls.Buttons.bcBase();
            this.bc4 = new DPI.Controls.Buttons.bcBase();
            this.bc5 = new DPI.Controls.Buttons.bcBase();
            this.bc6 = new DPI.Controls.Buttons.bcBase();
            this.bcMore = new DPI.Controls.Buttons.bcBase();
            this.bcBack = new DPI.Controls.Buttons.bcBase();
            this.bcHome = new DPI.Controls.Buttons.bcBase();
            this.SuspendLayout();
            // 
            // MenuLabel
            // 
            this.MenuLabel.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Regular);
            this.MenuLabel.Location = new System.Drawing.Point(4, 0);
            this.MenuLabel.Name = "MenuLabel";
            this.MenuLabel.Size = new System.Drawing.Size(386, 32);
            this.MenuLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // bc1
            // 
            this.bc1.BackColor = Color.FromArgb(198, 222, 255);
            this.bc1.DkButtonSize = bcBase.E_BUTTON_SIZE.MENU;
            this.bc1.DkL1Color = SystemColors.ControlText;
            this.bc1.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 11F, FontStyle.Bold);
            this.bc1.DkL1Location = new System.Drawing.Point(6, 70);
            this.bc1.DkL1Size = new System.Drawing.Size(114, 39);
            this.bc1.DkL1Text = "";
            this.bc1.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bc1.DkL1Visible = true;
            this.bc1.DkL2Color = Color.FromArgb(0,0,0);
            this.bc1.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 12F, FontStyle.Bold);
            this.bc1.DkL2Location = new System.Drawing.Point(7, 76);
            this.bc1.DkL2Size = new System.Drawing.Size(114, 39);
            this.bc1.DkL2Text = "";
            this.bc1.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bc1.DkL2Visible = true;
            this.bc1.DkL3Color = SystemColors.ControlText;
            this.bc1.DkL3Font = new System.Drawing.Font("Arial Unicode MS", 12F, FontStyle.Bold);
            this.bc1.DkL3Location = new System.Drawing.Point(132, 74);
            this.bc1.DkL3Size = new System.Drawing.Size(114, 39);
            this.bc1.DkL3Text = "";
            this.bc1.DkL3TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bc1.DkL3Visible = true;
            this.bc1.DkL4Color = SystemColors.ControlText;
            this.bc1.DkL4Font = new System.Drawing.Font("Arial Unicode MS", 12F, FontStyle.Bold);
            this.bc1.DkL4Location = new System.Drawing.Point(139, 35);
            this.bc1.DkL4Size = new System.Drawing.Size(114, 39);
            this.bc1.DkL4Text = "";
            this.bc1.DkL4TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bc1.DkL4Visible = true;
            this.bc1.DkPB1Image = null;
            this.bc1.DkPB1Location = new System.Drawing.Point(31, 6);
            this.bc1.DkPB1Size = new System.Drawing.Size(64, 64);
            this.bc1.DkPB1Visible = true;
            this.bc1.DkPBGreyImage = null;
            this.bc1.DkPBGreyLocation = new System.Drawing.Point(31, 6);
            this.bc1.DkPBGreySize = new System.Drawing.Size(64, 64);
            this.bc1.DkPBGreyVisible = false;
            this.bc1.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
            this.bc1.Location = new System.Drawing.Point(4, 34);
            this.bc1.Name = "bc1";
            this.bc1.Size = new System.Drawing.Size(126, 115);
            this.bc1.TabIndex = 68;
            this.bc1.Tag = "ID_SUB_CONTROL";
            this.bc1.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.DoClickedItem1);
            // 
            // bc2
            // 
            this.bc2.BackColor = Color.FromArgb(198, 222, 255);
            this.bc2.DkButtonSize = bcBase.E_BUTTON_SIZE.MENU;
            this.bc2.DkL1Color = SystemColors.ControlText;
            this.bc2.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 11F, FontStyle.Bold);
            this.bc2.DkL1Location = new System.Drawing.Point(6, 70);
            this.bc2.DkL1Size = new System.Drawing.Size(114, 39);
            this.bc2.DkL1Text = "";
            this.bc2.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bc2.DkL1Visible = true;
            this.bc2.DkL2Color = Color.FromArgb(0, 0, 0);
            this.bc2.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 12F, FontStyle.Bold);
            this.bc2.DkL2Location = new System.Drawing.Point(7, 76);
            this.bc2.DkL2Size = new System.Drawing.Size(114, 39);
            this.bc2.DkL2Text = "";
            this.bc2.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bc2.DkL2Visible = true;
            this.bc2.DkL3Color = SystemColors.ControlText;
            this.bc2.DkL3Font = new System.Drawing.Font("Arial Unicode MS", 12F, FontStyle.Bold);
            this.bc2.DkL3Location = new System.Drawing.Point(132, 74);
            this.bc2.DkL3Size = new System.Drawing.Size(114, 39);
            this.bc2.DkL3Text = "";
            this.bc2.DkL3TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bc2.DkL3Visible = true;
            this.bc2.DkL4Color = SystemColors.ControlText;
            this.bc2.DkL4Font = new System.Drawing.Font("Arial Unicode MS", 12F, FontStyle.Bold);
            this.bc2.DkL4Location = new System.Drawing.Point(139, 35);
            this.bc2.DkL4Size = new System.Drawing.Size(114, 39);
            this.bc2.DkL4Text = "";
            this.bc2.DkL4TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bc2.DkL4Visible = true;
            this.bc2.DkPB1Image = null;
            this.bc2.DkPB1Location = new System.Drawing.Point(31, 6);
            this.bc2.DkPB1Size = new System.Drawing.Size(64, 64);
            this.bc2.DkPB1Visible = true;
            this.bc2.DkPBGreyImage = null;
            this.bc2.DkPBGreyLocation = new System.Drawing.Point(31, 6);
            this.bc2.DkPBGreySize = new System.Drawing.Size(64, 64);
            this.bc2.DkPBGreyVisible = false;
            this.bc2.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
            this.bc2.Location = new System.Drawing.Point(134, 34);
            this.bc2.Name = "bc2";
            this.bc2.Size = new System.Drawing.Size(126, 115);
            this.bc2.TabIndex = 69;
            this.bc2.Tag = "ID_SUB_CONTROL";
            this.bc2.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.DoClickedItem2);
            // 
            // bc3
            // 
            this.bc3.BackColor = Color.FromArgb(198, 222, 255);
            this.bc3.DkButtonSize = bcBase.E_BUTTON_SIZE.MENU;
            this.bc3.DkL1Color = SystemColors.ControlText;
            this.bc3.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 11F, FontStyle.Bold);
            this.bc3.DkL1Location = new System.Drawing.Point(6, 70);
            this.bc3.DkL1Size = new System.Drawing.Size(114, 39);
            this.bc3.DkL1Text = "";
            this.bc3.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bc3.DkL1Visible = true;
            this.bc3.DkL2Color = Color.FromArgb(0, 0, 0);
            this.bc3.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 12F, FontStyle.Bold);
            this.bc3.DkL2Location = new System.Drawing.Point(7, 76);
            this.bc3.DkL2Size = new System.Drawing.Size(114, 39);
            this.bc3.DkL2Text = "";
            this.bc3.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bc3.DkL2Visible = true;
            this.bc3.DkL3Color = SystemColors.ControlText;
            this.bc3.DkL3Font = new System.Drawing.Font("Arial Unicode MS", 12F, FontStyle.Bold);
            this.bc3.DkL3Location = new System.Drawing.Point(132, 74);
            this.bc3.DkL3Size = new System.Drawing.Size(114, 39);
            this.bc3.DkL3Text = "";
            this.bc3.DkL3TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bc3.DkL3Visible = true;
            this.bc3.DkL4Color = SystemColors.ControlText;
            this.bc3.DkL4Font = new System.Drawing.Font("Arial Unicode MS", 12F, FontStyle.Bold);
            this.bc3.DkL4Location = new System.Drawing.Point(139, 35);
            this.bc3.DkL4Size = new System.Drawing.Size(114, 39);
            this.bc3.DkL4Text = "";
            this.bc3.DkL4TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bc3.DkL4Visible = true;
            this.bc3.DkPB1Image = null;
            this.bc3.DkPB1Location = new System.Drawing.Point(31, 6);
            this.bc3.DkPB1Size = new System.Drawing.Size(64, 64);
            this.bc3.DkPB1Visible = true;
            this.bc3.DkPBGreyImage = null;
            this.bc3.DkPBGreyLocation = new System.Drawing.Point(31, 6);
            this.bc3.DkPBGreySize = new System.Drawing.Size(64, 64);
            this.bc3.DkPBGreyVisible = false;
            this.bc3.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
            this.bc3.Location = new System.Drawing.Point(264, 34);
            this.bc3.Name = "bc3";
            this.bc3.Size = new System.Drawing.Size(126, 115);
            this.bc3.TabIndex = 70;
            this.bc3.Tag = "ID_SUB_CONTROL";
            this.bc3.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.DoClickedItem3);
            // 
            // bc4
            // 
            this.bc4.BackColor = Color.FromArgb(198, 222, 255);
            this.bc4.DkButtonSize = bcBase.E_BUTTON_SIZE.MENU;
            this.bc4.DkL1Color = SystemColors.ControlText;
            this.bc4.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 11F, FontStyle.Bold);
            this.bc4.DkL1Location = new System.Drawing.Point(6, 70);
            this.bc4.DkL1Size = new System.Drawing.Size(114, 39);
            this.bc4.DkL1Text = "";
            this.bc4.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bc4.DkL1Visible = true;
            this.bc4.DkL2Color = Color.FromArgb(0, 0, 0);
            this.bc4.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 12F, FontStyle.Bold);
            this.bc4.DkL2Location = new System.Drawing.Point(7, 76);
            this.bc4.DkL2Size = new System.Drawing.Size(114, 39);
            this.bc4.DkL2Text = "";
            this.bc4.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bc4.DkL2Visible = true;
            this.bc4.DkL3Color = SystemColors.ControlText;
            this.bc4.DkL3Font = new System.Drawing.Font("Arial Unicode MS", 12F, FontStyle.Bold);
            this.bc4.DkL3Location = new System.Drawing.Point(132, 74);
            this.bc4.DkL3Size = new System.Drawing.Size(114, 39);
            this.bc4.DkL3Text = "";
            this.bc4.DkL3TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bc4.DkL3Visible = true;
            this.bc4.DkL4Color = SystemColors.ControlText;
            this.bc4.DkL4Font = new System.Drawing.Font("Arial Unicode MS", 12F, FontStyle.Bold);
            this.bc4.DkL4Location = new System.Drawing.Point(139, 35);
            this.bc4.DkL4Size = new System.Drawing.Size(114, 39);
            this.bc4.DkL4Text = "";
            this.bc4.DkL4TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bc4.DkL4Visible = true;
            this.bc4.DkPB1Image = null;
            this.bc4.DkPB1Location = new System.Drawing.Point(31, 6);
            this.bc4.DkPB1Size = new System.Drawing.Size(64, 64);
            this.bc4.DkPB1Visible = true;
            this.bc4.DkPBGreyImage = null;
            this.bc4.DkPBGreyLocation = new System.Drawing.Point(31, 6);
            this.bc4.DkPBGreySize = new System.Drawing.Size(64, 64);
            this.bc4.DkPBGreyVisible = false;
            this.bc4.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
            this.bc4.Location = new System.Drawing.Point(4, 153);
            this.bc4.Name = "bc4";
            this.bc4.Size = new System.Drawing.Size(126, 115);
            this.bc4.TabIndex = 71;
            this.bc4.Tag = "ID_SUB_CONTROL";
            this.bc4.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.DoClickedItem4);
            // 
            // bc5
            // 
            this.bc5.BackColor = Color.FromArgb(198, 222, 255);
            this.bc5.DkButtonSize = bcBase.E_BUTTON_SIZE.MENU;
            this.bc5.DkL1Color = SystemColors.ControlText;
            this.bc5.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 11F, FontStyle.Bold);
            this.bc5.DkL1Location = new System.Drawing.Point(6, 70);
            this.bc5.DkL1Size = new System.Drawing.Size(114, 39);
            this.bc5.DkL1Text = "";
            this.bc5.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bc5.DkL1Visible = true;
            this.bc5.DkL2Color = Color.FromArgb(0, 0, 0);
            this.bc5.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 12F, FontStyle.Bold);
            this.bc5.DkL2Location = new System.Drawing.Point(7, 76);
            this.bc5.DkL2Size = new System.Drawing.Size(114, 39);
            this.bc5.DkL2Text = "";
            this.bc5.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bc5.DkL2Visible = true;
            this.bc5.DkL3Color = SystemColors.ControlText;
            this.bc5.DkL3Font = new System.Drawing.Font("Arial Unicode MS", 12F, FontStyle.Bold);
            this.bc5.DkL3Location = new System.Drawing.Point(132, 74);
            this.bc5.DkL3Size = new System.Drawing.Size(114, 39);
            this.bc5.DkL3Text = "";
            this.bc5.DkL3TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bc5.DkL3Visible = true;
            this.bc5.DkL4Color = SystemColors.ControlText;
            this.bc5.DkL4Font = new System.Drawing.Font("Arial Unicode MS", 12F, FontStyle.Bold);
            this.bc5.DkL4Location = new System.Drawing.Point(139, 35);
            this.bc5.DkL4Size = new System.Drawing.Size(114, 39);
            this.bc5.DkL4Text = "";
            this.bc5.DkL4TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bc5.DkL4Visible = true;
            this.bc5.DkPB1Image = null;
            this.bc5.DkPB1Location = new System.Drawing.Point(31, 6);
            this.bc5.DkPB1Size = new System.Drawing.Size(64, 64);
            this.bc5.DkPB1Visible = true;
            this.bc5.DkPBGreyImage = null;
            this.bc5.DkPBGreyLocation = new System.Drawing.Point(31, 6);
            this.bc5.DkPBGreySize = new System.Drawing.Size(64, 64);
            this.bc5.DkPBGreyVisible = false;
            this.bc5.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
            this.bc5.Location = new System.Drawing.Point(134, 153);
            this.bc5.Name = "bc5";
            this.bc5.Size = new System.Drawing.Size(126, 115);
            this.bc5.TabIndex = 72;
            this.bc5.Tag = "ID_SUB_CONTROL";
            this.bc5.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.DoClickedItem5);
            // 
            // bc6
            // 
            this.bc6.BackColor = Color.FromArgb(198, 222, 255);
            this.bc6.DkButtonSize = bcBase.E_BUTTON_SIZE.MENU;
            this.bc6.DkL1Color = SystemColors.ControlText;
            this.bc6.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 11F, FontStyle.Bold);
            this.bc6.DkL1Location = new System.Drawing.Point(6, 70);
            this.bc6.DkL1Size = new System.Drawing.Size(114, 39);
            this.bc6.DkL1Text = "";
            this.bc6.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bc6.DkL1Visible = true;
            this.bc6.DkL2Color = Color.FromArgb(0, 0, 0);
            this.bc6.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 12F, FontStyle.Bold);
            this.bc6.DkL2Location = new System.Drawing.Point(7, 76);
            this.bc6.DkL2Size = new System.Drawing.Size(114, 39);
            this.bc6.DkL2Text = "";
            this.bc6.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bc6.DkL2Visible = true;
            this.bc6.DkL3Color = SystemColors.ControlText;
            this.bc6.DkL3Font = new System.Drawing.Font("Arial Unicode MS", 12F, FontStyle.Bold);
            this.bc6.DkL3Location = new System.Drawing.Point(132, 74);
            this.bc6.DkL3Size = new System.Drawing.Size(114, 39);
            this.bc6.DkL3Text = "";
            this.bc6.DkL3TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bc6.DkL3Visible = true;
            this.bc6.DkL4Color = SystemColors.ControlText;
            this.bc6.DkL4Font = new System.Drawing.Font("Arial Unicode MS", 12F, FontStyle.Bold);
            this.bc6.DkL4Location = new System.Drawing.Point(139, 35);
            this.bc6.DkL4Size = new System.Drawing.Size(114, 39);
            this.bc6.DkL4Text = "";
            this.bc6.DkL4TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bc6.DkL4Visible = true;
            this.bc6.DkPB1Image = null;
            this.bc6.DkPB1Location = new System.Drawing.Point(31, 6);
            this.bc6.DkPB1Size = new System.Drawing.Size(64, 64);
            this.bc6.DkPB1Visible = true;
            this.bc6.DkPBGreyImage = null;
            this.bc6.DkPBGreyLocation = new System.Drawing.Point(31, 6);
            this.bc6.DkPBGreySize = new System.Drawing.Size(64, 64);
            this.bc6.DkPBGreyVisible = false;
            this.bc6.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
            this.bc6.Location = new System.Drawing.Point(264, 153);
            this.bc6.Name = "bc6";
            this.bc6.Size = new System.Drawing.Size(126, 115);
            this.bc6.TabIndex = 73;
            this.bc6.Tag = "ID_SUB_CONTROL";
            this.bc6.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.DoClickedItem6);
            // 
            // bcMore
            // 
            this.bcMore.BackColor = Color.FromArgb(198, 222, 255);
            this.bcMore.DkButtonSize = bcBase.E_BUTTON_SIZE.NUMERAL_WITH_TEXT;
            this.bcMore.DkL1Color = SystemColors.ControlText;
            this.bcMore.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 12F, FontStyle.Bold);
            this.bcMore.DkL1Location = new System.Drawing.Point(6, 26);
            this.bcMore.DkL1Size = new System.Drawing.Size(62, 26);
            this.bcMore.DkL1Text = "More...";
            this.bcMore.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcMore.DkL1Visible = true;
            this.bcMore.DkL2Color = Color.FromArgb(0, 0, 0);
            this.bcMore.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 12F, FontStyle.Bold);
            this.bcMore.DkL2Location = new System.Drawing.Point(7, 76);
            this.bcMore.DkL2Size = new System.Drawing.Size(114, 39);
            this.bcMore.DkL2Text = "";
            this.bcMore.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcMore.DkL2Visible = false;
            this.bcMore.DkL3Color = SystemColors.ControlText;
            this.bcMore.DkL3Font = new System.Drawing.Font("Arial Unicode MS", 12F, FontStyle.Bold);
            this.bcMore.DkL3Location = new System.Drawing.Point(132, 74);
            this.bcMore.DkL3Size = new System.Drawing.Size(114, 39);
            this.bcMore.DkL3Text = "";
            this.bcMore.DkL3TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcMore.DkL3Visible = true;
            this.bcMore.DkL4Color = SystemColors.ControlText;
            this.bcMore.DkL4Font = new System.Drawing.Font("Arial Unicode MS", 12F, FontStyle.Bold);
            this.bcMore.DkL4Location = new System.Drawing.Point(139, 35);
            this.bcMore.DkL4Size = new System.Drawing.Size(114, 39);
            this.bcMore.DkL4Text = "";
            this.bcMore.DkL4TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcMore.DkL4Visible = true;
            this.bcMore.DkPB1Image = null;
            this.bcMore.DkPB1Location = new System.Drawing.Point(213, 12);
            this.bcMore.DkPB1Size = new System.Drawing.Size(0, 0);
            this.bcMore.DkPB1Visible = false;
            this.bcMore.DkPBGreyImage = null;
            this.bcMore.DkPBGreyLocation = new System.Drawing.Point(213, 12);
            this.bcMore.DkPBGreySize = new System.Drawing.Size(0, 0);
            this.bcMore.DkPBGreyVisible = false;
            this.bcMore.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
            this.bcMore.Location = new System.Drawing.Point(406, 114);
            this.bcMore.Name = "bcMore";
            this.bcMore.Size = new System.Drawing.Size(74, 74);
            this.bcMore.TabIndex = 75;
            this.bcMore.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.MoreButton_Click);
            // 
            // bcBack
            // 
            this.bcBack.BackColor = Color.FromArgb(198, 222, 255);
            this.bcBack.DkButtonSize = bcBase.E_BUTTON_SIZE.NUMERAL_WITH_ICON;
            this.bcBack.DkL1Color = SystemColors.ControlText;
            this.bcBack.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 12F, FontStyle.Bold);
            this.bcBack.DkL1Location = new System.Drawing.Point(6, 26);
            this.bcBack.DkL1Size = new System.Drawing.Size(62, 26);
            this.bcBack.DkL1Text = "More...";
            this.bcBack.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcBack.DkL1Visible = false;
            this.bcBack.DkL2Color = Color.FromArgb(0, 0, 0);
            this.bcBack.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 12F, FontStyle.Bold);
            this.bcBack.DkL2Location = new System.Drawing.Point(7, 76);
            this.bcBack.DkL2Size = new System.Drawing.Size(114, 39);
            this.bcBack.DkL2Text = "";
            this.bcBack.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcBack.DkL2Visible = false;
            this.bcBack.DkL3Color = SystemColors.ControlText;
            this.bcBack.DkL3Font = new System.Drawing.Font("Arial Unicode MS", 12F, FontStyle.Bold);
            this.bcBack.DkL3Location = new System.Drawing.Point(132, 74);
            this.bcBack.DkL3Size = new System.Drawing.Size(114, 39);
            this.bcBack.DkL3Text = "";
            this.bcBack.DkL3TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcBack.DkL3Visible = true;
            this.bcBack.DkL4Color = SystemColors.ControlText;
            this.bcBack.DkL4Font = new System.Drawing.Font("Arial Unicode MS", 12F, FontStyle.Bold);
            this.bcBack.DkL4Location = new System.Drawing.Point(139, 35);
            this.bcBack.DkL4Size = new System.Drawing.Size(114, 39);
            this.bcBack.DkL4Text = "";
            this.bcBack.DkL4TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcBack.DkL4Visible = true;
            this.bcBack.DkPB1Image = null;
            this.bcBack.DkPB1Location = new System.Drawing.Point(6, 6);
            this.bcBack.DkPB1Size = new System.Drawing.Size(62, 62);
            this.bcBack.DkPB1Visible = true;
            this.bcBack.DkPBGreyImage = null;
            this.bcBack.DkPBGreyLocation = new System.Drawing.Point(6, 6);
            this.bcBack.DkPBGreySize = new System.Drawing.Size(62, 62);
            this.bcBack.DkPBGreyVisible = false;
            this.bcBack.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
            this.bcBack.Location = new System.Drawing.Point(406, 194);
            this.bcBack.Name = "bcBack";
            this.bcBack.Size = new System.Drawing.Size(74, 74);
            this.bcBack.TabIndex = 76;
            this.bcBack.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.BackButton_Click);
            // 
            // bcHome
            // 
            this.bcHome.BackColor = Color.FromArgb(198, 222, 255);
            this.bcHome.DkButtonSize = bcBase.E_BUTTON_SIZE.NUMERAL_WITH_ICON;
            this.bcHome.DkL1Color = SystemColors.ControlText;
            this.bcHome.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 12F, FontStyle.Bold);
            this.bcHome.DkL1Location = new System.Drawing.Point(6, 26);
            this.bcHome.DkL1Size = new System.Drawing.Size(62, 26);
            this.bcHome.DkL1Text = "More...";
            this.bcHome.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcHome.DkL1Visible = false;
            this.bcHome.DkL2Color = Color.FromArgb(0, 0, 0);
            this.bcHome.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 12F, FontStyle.Bold);
            this.bcHome.DkL2Location = new System.Drawing.Point(7, 76);
            this.bcHome.DkL2Size = new System.Drawing.Size(114, 39);
            this.bcHome.DkL2Text = "";
            this.bcHome.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcHome.DkL2Visible = false;
            this.bcHome.DkL3Color = SystemColors.ControlText;
            this.bcHome.DkL3Font = new System.Drawing.Font("Arial Unicode MS", 12F, FontStyle.Bold);
            this.bcHome.DkL3Location = new System.Drawing.Point(132, 74);
            this.bcHome.DkL3Size = new System.Drawing.Size(114, 39);
            this.bcHome.DkL3Text = "";
            this.bcHome.DkL3TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcHome.DkL3Visible = true;
            this.bcHome.DkL4Color = SystemColors.ControlText;
            this.bcHome.DkL4Font = new System.Drawing.Font("Arial Unicode MS", 12F, FontStyle.Bold);
            this.bcHome.DkL4Location = new System.Drawing.Point(139, 35);
            this.bcHome.DkL4Size = new System.Drawing.Size(114, 39);
            this.bcHome.DkL4Text = "";
            this.bcHome.DkL4TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcHome.DkL4Visible = true;
            this.bcHome.DkPB1Image = null;
            this.bcHome.DkPB1Location = new System.Drawing.Point(6, 6);
            this.bcHome.DkPB1Size = new System.Drawing.Size(62, 62);
            this.bcHome.DkPB1Visible = true;
            this.bcHome.DkPBGreyImage = null;
            this.bcHome.DkPBGreyLocation = new System.Drawing.Point(6, 6);
            this.bcHome.DkPBGreySize = new System.Drawing.Size(62, 62);
            this.bcHome.DkPBGreyVisible = false;
            this.bcHome.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
            this.bcHome.Location = new System.Drawing.Point(406, 34);
            this.bcHome.Name = "bcHome";
            this.bcHome.Size = new System.Drawing.Size(74, 74);
            this.bcHome.TabIndex = 78;
            this.bcHome.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.bcHome_ClickedItem);
            // 
            // cMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = Color.FromArgb(198, 222, 255);
            this.ClientSize = new System.Drawing.Size(480, 272);
            this.Controls.Add(this.bcHome);
            this.Controls.Add(this.bcBack);
            this.Controls.Add(this.bcMore);
            this.Controls.Add(this.bc6);
            this.Controls.Add(this.bc5);
            this.Controls.Add(this.bc4);
            this.Controls.Add(this.bc3);
            this.Controls.Add(this.bc2);
            this.Controls.Add(this.bc1);
            this.Controls.Add(this.MenuLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "cMenu";
            this.Text = "Form1";
            this.ResumeLayout(false);
        }
		#endregion

        #region Private Methods

        // Builds the menu patterns
        private void MenuBuild()
        {
            // Set up the menus
            AddMenus();

            // Set up the Menu items for each Menu
            AddMenuArticles();
        }

        #endregion
    }
}
