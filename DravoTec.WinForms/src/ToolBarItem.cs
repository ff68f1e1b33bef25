/*
 * A toolbar button entry that binds to a command by its id. Before it is attached to a toolbar it
 * keeps the raw id. Once attached, setting CommandId looks the id up in the toolbar's command
 * collection, keeps both the collection index and the command, and repaints. Serialization writes
 * the resolved command's id, or -1 when there is none, and on load passes the value read back
 * through CommandId.
 */
namespace DravoTec.WinForms
{
	using System;
	using System.Drawing;

	using DravoTec.WinForms.Internal;

	public sealed class ToolBarItem : IPersistable
	{
		private ToolBar	m_ToolBar;
		private int		m_commandIndex;
		private ICommand	m_command;

		internal Rectangle	bounds;

		public ToolBarItem()
		{
		}

		public ToolBarItem( int commandId )
		{
			this.m_commandIndex = commandId;
		}

		public ToolBarItem( CommandId commandId ) : this( (int)commandId )
		{
		}

		internal ToolBarItem( ToolBar toolBar ) 
		{
			this.m_ToolBar = toolBar;
		}
		
		internal ToolBarItem( ToolBar toolBar, int commandId ) : this( toolBar )
		{
			this.CommandId = commandId;
		}

		///////////////////////////////////////////
		// IPersistable members
		///////////////////////////////////////////
		void IPersistable.Serialize( bool isSaving, IPersistBase persist )
		{
            int commandId;

            if (isSaving)
                commandId = (m_command == null)? -1 : m_command.ID;
            else
                commandId = 0;

            // On load the value read from persist replaces the 0 placeholder, and it is then
            // resolved through the CommandId setter.
            persist.Serialize("Cmd", ref commandId, 0);

            if (!isSaving)
                this.CommandId = commandId;
		}

		///////////////////////////////////////////
		// INTERNAL PROPERTIES
		///////////////////////////////////////////
		internal int CommandIndex
		{
			get
			{
				return this.m_commandIndex;
			}
		}

		internal ICommand Command
		{
			get
			{
				return this.m_command;
			}
		}

		internal ToolBar ToolBar
		{
			get
			{
				return this.m_ToolBar;
			}
			set
			{
				if ( this.m_ToolBar != value )
				{
					this.m_ToolBar = value;
					// Re-resolves against the new toolbar. It uses the resolved command's id if
					// there is one, and otherwise the stored index, which before attachment is the
					// raw id.
					this.CommandId = ( this.m_command != null ? this.m_command.ID : this.m_commandIndex );
				}
			}
		}

		///////////////////////////////////////////
		// PUBLIC PROPERTIES
		///////////////////////////////////////////
		public int CommandId
		{
			get
			{
				// Returns -1 whenever no command is resolved. That includes the case where an id
				// was stored before any toolbar was attached.
				return ( this.m_command == null ? -1 : this.m_command.ID );
			}
			set
			{
				if ( value == -1 )
				{
					this.m_commandIndex = -1;
					this.m_command = null;
				}
				else
				{
					if ( this.m_ToolBar == null )
					{
						this.m_commandIndex = value;
					}
					else
					{
						ICommandCollection commands = ((IToolBar)this.m_ToolBar).Commands;

						// After attachment, m_commandIndex holds a collection index, not the id;
						// setting ToolBar again passes the resolved command's id back in.
						this.m_commandIndex = commands.GetCommandIndexFromID( value );
						this.m_command  = commands.GetCommandFromIndex( this.m_commandIndex );

						// For selector commands the toolbar is frozen first. A virtual list
						// selects its first entry, while otherwise the position of each checked
						// subcommand is passed to SyncCommandImage.
						if ( this.m_command != null && ( this.m_command.Style & CommandStyles.Selector ) != 0 )
						{
							ISubCommandList subCommands = this.m_command.SubCommands;
							int				subCommandCount;
							int				index;

							this.m_ToolBar.Freeze();

							if ( ( this.m_command.Style & CommandStyles.VirtualList ) != 0 )
							{
								subCommands.SelectedIndex = 0;
							}
							else
							{
								for ( subCommandCount = subCommands.Count, index = 0; index < subCommandCount; index++ )
								{
									// Entries of the subcommand list are used as keys into the
									// toolbar's command collection.
									ICommand subCommand = commands[subCommands[index]];

									if ( subCommand.Checked )
									{
										this.m_ToolBar.SyncCommandImage( this.m_command, index );
									}
								}
							}
						}

						this.m_ToolBar.Repaint();
					}
				}
			}
		}		
	}
}
