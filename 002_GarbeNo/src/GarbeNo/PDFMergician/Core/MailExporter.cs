using System.IO;
using System.Net.Mail;
using GarbeNo.LanguageProvider;
using GarbeNo.PDFMergician.Expressions;
using App.TextFitting;
using SmtpMail;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// Sends a document by e-mail, attached to a message built from the mail settings.
	/// </summary>
	public sealed class MailExporter : Exporter, IMailSettings
	{
		private ComplexTextExpression smtpServer;
		private ComplexTextExpression smtpUser;
		private ComplexTextExpression smtpPassword;
		private ComplexTextExpression subject;
		private ComplexTextExpression from;
		private ComplexTextExpression to;
		private ComplexTextExpression cc;
		private ComplexTextExpression bcc;
		private ComplexTextExpression body;
		private ComplexTextExpression attachment;

		/// <summary>
		/// Stores whether the document is attached; it is, unless turned off.
		/// </summary>
		private bool hasAttachment = true;

		/// <summary>
		/// The public parameterless contructor.
		/// </summary>
		public MailExporter()
		{
			smtpServer = new ComplexTextExpression(this);
			smtpUser = new ComplexTextExpression(this);
			smtpPassword = new ComplexTextExpression(this);
			subject = new ComplexTextExpression(this);
			from = new ComplexTextExpression(this);
			to = new ComplexTextExpression(this);
			cc = new ComplexTextExpression(this);
			bcc = new ComplexTextExpression(this);
			body = new ComplexTextExpression(this);
			attachment = new ComplexTextExpression(this);
		}

		/// <summary>
		/// The constructor used by <see cref="Exporter.Duplicate"/>.
		/// </summary>
		/// <param name="src">The source.</param>
		internal MailExporter( MailExporter src )
			: base( src )
		{
			smtpServer = new ComplexTextExpression(this, src.smtpServer);
			smtpUser = new ComplexTextExpression(this, src.smtpUser);
			smtpPassword = new ComplexTextExpression(this, src.smtpPassword);
			subject = new ComplexTextExpression(this, src.subject);
			from = new ComplexTextExpression(this, src.from);
			to = new ComplexTextExpression(this, src.to);
			cc = new ComplexTextExpression(this, src.cc);
			bcc = new ComplexTextExpression(this, src.bcc);
			body = new ComplexTextExpression(this, src.body);
			attachment = new ComplexTextExpression(this, src.attachment);
			hasAttachment = src.hasAttachment;
		}

		/// <summary>
		/// Copies all the settings from <paramref name="exporter"/> to this
		/// instance.
		/// </summary>
		/// <param name="exporter">the instance to copy the settings off</param>
		public override void CopyFrom( Exporter exporter )
		{
			MailExporter mailExporter = (MailExporter) exporter;

			smtpServer.Text = mailExporter.smtpServer.Text;
			smtpUser.Text = mailExporter.smtpUser.Text;
			smtpPassword.Text = mailExporter.smtpPassword.Text;
			subject.Text = mailExporter.subject.Text;
			from.Text = mailExporter.from.Text;
			to.Text = mailExporter.to.Text;
			cc.Text = mailExporter.cc.Text;
			bcc.Text = mailExporter.bcc.Text;
			body.Text = mailExporter.body.Text;
			attachment.Text = mailExporter.attachment.Text;
			hasAttachment = mailExporter.hasAttachment;
		}

		/// <summary>
		/// Accepts the exporter visitor.
		/// </summary>
		/// <typeparam name="DataT">The type of the data type.</typeparam>
		/// <typeparam name="ReturnT">The type of the return value.</typeparam>
		/// <param name="visitor">The visitor.</param>
		/// <param name="data">The data.</param>
		/// <returns>the same value returned by the 
		/// <see cref="O:ExporterVisitor`2.Visit"/> method corresponding to this type of exporter.</returns>
		public override ReturnT Accept<DataT, ReturnT>( ExporterVisitor<DataT, ReturnT> visitor, DataT data )
		{
			return visitor.Visit( this, data );
		}

		/// <summary>
		/// Export the given node by mail.
		/// </summary>
		/// <param name="context">the context for the merge</param>
		/// <param name="outputDocument">the document to export</param>
		/// <param name="exportData">the set of document to export</param>
		/// <param name="responsive">specifies if the exporter should try to respond to 
		/// user events.
		/// </param>
		/// <returns><c>true</c> if the process finished normally; <c>false</c> if
		/// it was cancled.</returns>
		internal override bool TryExport( MergeContext context, MergeNode outputDocument, ExportData exportData, bool responsive )
		{
			int pageCount = exportData.PageCount;
			string evaluatedServer = string.Empty;
			string evaluatedTo = string.Empty;
			string evaluatedFrom = string.Empty;
			string evaluatedCc = string.Empty;
			string evaluatedBcc = string.Empty;
			string evaluatedSubject = string.Empty;
			string evaluatedBody = string.Empty;
			string fileName = string.Empty;
			string folder = null;

			try
			{
				exportData.ApplySecurity( context, SupportsSecurity ? outputDocument as OutputDocument : null );

				evaluatedServer = evaluate( SmtpServer, outputDocument, true, Resource.SmtpServer );
				string user = evaluate( SmtpUser, outputDocument, false, Resource.SmtpUser );
				string password = evaluate( SmtpPassword, outputDocument, false, Resource.SmtpPassword );
				evaluatedFrom = evaluate( From, outputDocument, true, Resource.From );
				evaluatedTo = evaluate( To, outputDocument, true, Resource.To );
				evaluatedCc = evaluate( Cc, outputDocument, false, Resource.Cc );
				evaluatedBcc = evaluate( Bcc, outputDocument, false, Resource.Bcc );
				evaluatedSubject = evaluate( Subject, outputDocument, false, Resource.Subject );
				evaluatedBody = evaluate( Body, outputDocument, false, Resource.Body );

				MailMessage message = new MailMessage();
				message.From = MailAddressParser.ToMailAddress( evaluatedFrom );
				MailAddressParser.AddAddresses( message.To, evaluatedTo );
				MailAddressParser.AddAddresses( message.CC, evaluatedCc );
				MailAddressParser.AddAddresses( message.Bcc, evaluatedBcc );
				message.Subject = evaluatedSubject;
				message.Body = evaluatedBody;

				// The client attaches files, so the document is written under its attachment
				// name into a folder of its own, removed again afterwards.
				folder = Path.Combine( Path.GetTempPath(), Path.GetRandomFileName() );
				Directory.CreateDirectory( folder );
				string[] attachments = new string[0];
				if( HasAttachment )
				{
					fileName = evaluate( Attachment, outputDocument, false, Resource.Attachment );
					if( fileName.Length == 0 )
					{
						fileName = outputDocument.Name;
					}
					if( !Path.HasExtension( fileName ) )
					{
						fileName = Path.ChangeExtension( fileName, exportData.Extension );
					}
					string path = Path.Combine( folder, fileName );
					using( FileStream fs = new FileStream( path, FileMode.Create, FileAccess.Write ) )
					{
						exportData.Write( fs, true );
					}
					attachments = new string[] { path };
				}

				SmtpSender sender = new SmtpSender();
				sender.ServerAddress = evaluatedServer;
				if( user.Length > 0 )
				{
					sender.Credentials = new SmtpCredentials( user, password );
				}

				if( context.DryRun )
				{
					// A dry run sends nothing: the client writes what it would send to a file in
					// the temporary folder.
					string mailPath = Path.ChangeExtension( context.DryRunResults.ResolveOutputPath( null ), ".eml" );
					sender.Send( message, attachments, null, true, mailPath );
				}
				else
				{
					sender.Send( message, attachments, null, false, null );
					outputDocument.Log( Severity.Diagnostics, 
						string.Format( Resource.DocumentSent, outputDocument.Name, evaluatedTo, evaluatedServer ) );
				}

				NotifyExported( outputDocument, new ExportedDocument( true, pageCount, fileName, evaluatedServer, 
					evaluatedTo, evaluatedFrom, evaluatedCc, evaluatedBcc, evaluatedSubject, evaluatedBody ) );
			}
			catch
			{
				NotifyExported( outputDocument, new ExportedDocument( false, pageCount, fileName, evaluatedServer, 
					evaluatedTo, evaluatedFrom, evaluatedCc, evaluatedBcc, evaluatedSubject, evaluatedBody ) );
				throw;
			}
			finally
			{
				if( folder != null && Directory.Exists( folder ) )
				{
					Directory.Delete( folder, true );
				}
			}
			return true;
		}

		/// <summary>
		/// Gets or sets the expression giving the SMTP server, optionally followed by ':' and the
		/// port.
		/// </summary>
		public ComplexTextExpression SmtpServer
		{
			get { return smtpServer; }
			set
			{
				if( smtpServer != value )
				{
					value.ExpressionResolver = this;
					smtpServer = value;
					NotifyPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the expression giving the SMTP user; empty means no authentication.
		/// </summary>
		public ComplexTextExpression SmtpUser
		{
			get { return smtpUser; }
			set
			{
				if( smtpUser != value )
				{
					value.ExpressionResolver = this;
					smtpUser = value;
					NotifyPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the expression giving the SMTP password.
		/// </summary>
		public ComplexTextExpression SmtpPassword
		{
			get { return smtpPassword; }
			set
			{
				if( smtpPassword != value )
				{
					value.ExpressionResolver = this;
					smtpPassword = value;
					NotifyPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the expression giving the subject.
		/// </summary>
		public ComplexTextExpression Subject
		{
			get { return subject; }
			set
			{
				if( subject != value )
				{
					value.ExpressionResolver = this;
					subject = value;
					NotifyPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the expression giving the sender's address.
		/// </summary>
		public ComplexTextExpression From
		{
			get { return from; }
			set
			{
				if( from != value )
				{
					value.ExpressionResolver = this;
					from = value;
					NotifyPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the expression giving the recipients, separated by ';'.
		/// </summary>
		public ComplexTextExpression To
		{
			get { return to; }
			set
			{
				if( to != value )
				{
					value.ExpressionResolver = this;
					to = value;
					NotifyPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the expression giving the CC recipients, separated by ';'.
		/// </summary>
		public ComplexTextExpression Cc
		{
			get { return cc; }
			set
			{
				if( cc != value )
				{
					value.ExpressionResolver = this;
					cc = value;
					NotifyPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the expression giving the BCC recipients, separated by ';'.
		/// </summary>
		public ComplexTextExpression Bcc
		{
			get { return bcc; }
			set
			{
				if( bcc != value )
				{
					value.ExpressionResolver = this;
					bcc = value;
					NotifyPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the expression giving the body of the message.
		/// </summary>
		public ComplexTextExpression Body
		{
			get { return body; }
			set
			{
				if( body != value )
				{
					value.ExpressionResolver = this;
					body = value;
					NotifyPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the expression giving the file name of the attached document; empty means
		/// the name of the document.
		/// </summary>
		public ComplexTextExpression Attachment
		{
			get { return attachment; }
			set
			{
				if( attachment != value )
				{
					value.ExpressionResolver = this;
					attachment = value;
					NotifyPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the document is attached to the message.
		/// </summary>
		public bool HasAttachment
		{
			get { return hasAttachment; }
			set
			{
				if( hasAttachment != value )
				{
					hasAttachment = value;
					NotifyPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets whether this exporter supportes security.
		/// </summary>
		public override bool SupportsSecurity
		{
			get { return true; }
		}

		/// <summary>
		/// Gets if this exporter has been configured enough to be able to export: the server, the
		/// sender and the recipients are required.
		/// </summary>
		public override bool IsConfigured
		{
			get { return !SmtpServer.IsEmpty() && !From.IsEmpty() && !To.IsEmpty(); }
		}

		public override void VisitExpressions<T>( IExpressionVisitor<T> visitor, T data )
		{
			visitor.Invoke( SmtpServer, Resource.SmtpServer, ExpressionFlags.None, data );
			visitor.Invoke( SmtpUser, Resource.SmtpUser, ExpressionFlags.None, data );
			visitor.Invoke( SmtpPassword, Resource.SmtpPassword, ExpressionFlags.None, data );
			visitor.Invoke( From, Resource.From, ExpressionFlags.None, data );
			visitor.Invoke( To, Resource.To, ExpressionFlags.None, data );
			visitor.Invoke( Cc, Resource.Cc, ExpressionFlags.None, data );
			visitor.Invoke( Bcc, Resource.Bcc, ExpressionFlags.None, data );
			visitor.Invoke( Subject, Resource.Subject, ExpressionFlags.None, data );
			visitor.Invoke( Body, Resource.Body, ExpressionFlags.None, data );
			visitor.Invoke( Attachment, Resource.Attachment, ExpressionFlags.None, data );
		}
	}
}
