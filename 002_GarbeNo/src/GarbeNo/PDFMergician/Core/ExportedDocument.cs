using System.Web;
using System.ComponentModel;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// Provides a read-only view of data related to a single exported document.
	/// </summary>
	public sealed class ExportedDocument
	{
		private readonly bool success;
		private readonly int pages;
		private readonly string fileName;
		private readonly string folder;
		private readonly int copies;
		private readonly string printer;
		private readonly string remoteAddress;
		private readonly string smtpServer;
		private readonly string to;
		private readonly string from;
		private readonly string cc;
		private readonly string bcc;
		private readonly string subject;
		private readonly string body;

		/// <summary>
		/// For disk export: printer, address and mail fields are empty and copies is 1.
		/// </summary>
		internal ExportedDocument( bool success, int pages, string fileName, string folder )
			: this(success, pages, fileName, folder, 1, 
				string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, 
				string.Empty, string.Empty, string.Empty )
		{
		}

		/// <summary>
		/// For upload: the folder is left empty and the remote address is taken from the request's
		/// UserHostAddress.
		/// </summary>
		internal ExportedDocument(bool success, int pages, string fileName, HttpRequest request)
			: this(success, pages, fileName, string.Empty, 1, string.Empty, request.UserHostAddress, 
			string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty)
		{
		}

		/// <summary>
		/// For printing: only copies and printer are filled in, so file name and folder are empty.
		/// </summary>
		internal ExportedDocument(bool success, int pages, int copies, string printer)
			: this(success, pages, string.Empty, string.Empty, copies, printer, string.Empty, 
			string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty)
		{
		}
		/// <summary>
		/// For e-mail: the folder is empty and copies is fixed at 1.
		/// </summary>
		internal ExportedDocument(bool success, int pages, string fileName, string smtpServer, 
			string to, string from, string cc, string bcc, string subject, string body)
			: this(success, pages, fileName, string.Empty, 1, string.Empty, string.Empty, 
			smtpServer, to, from, cc, bcc, subject, body)
		{
		}

		/// <summary>
		/// When only the outcome and page count are known, every text field is empty and copies is
		/// 1.
		/// </summary>
		internal ExportedDocument(bool success, int pages)
			: this(success, pages, string.Empty, string.Empty, 1, 
			string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, 
			string.Empty, string.Empty, string.Empty)
		{
		}

		/// <summary>
		/// All public constructors route here; unused text fields are always string.Empty and never
		/// null.
		/// </summary>
		private ExportedDocument(bool success, int pages, string fileName, string folder, 
			int copies, string printer, string remoteAddress, string smtpServer, string to, 
			string from, string cc, string bcc, string subject, string body)
		{
			this.success = success;
			this.pages = pages;
			this.fileName = fileName;
			this.folder = folder;
			this.copies = copies;
			this.printer = printer;
			this.remoteAddress = remoteAddress;
			this.smtpServer = smtpServer;
			this.to = to;
			this.from = from;
			this.cc = cc;
			this.bcc = bcc;
			this.subject = subject;
			this.body = body;
		}

		/// <summary>
		/// Gets if the export operation was successful.
		/// </summary>
		[FieldType( "bool" )]
		[DisplayName( "SUCCESS" )]
		public bool Success
		{ get { return success; } }

		/// <summary>
		/// Gets the number of pages taht the export operation exported.
		/// </summary>
		[FieldType( "int" )]
		[DisplayName( "PAGES" )]
		public int Pages
		{ get { return pages; } }

		/// <summary>
		/// (Only valid for disk export and upload export)
		/// Gets the name of the last file that was exported.
		/// </summary>
		[FieldType( "string" )]
		[DisplayName( "FILENAME" )]
		public string FileName
		{ get { return fileName; } }

		/// <summary>
		/// (Only valid for disk export)
		/// Gets the name of the folder where the last file was exported to.
		/// </summary>
		[FieldType( "string" )]
		[DisplayName( "FOLDER" )]
		public string Folder
		{ get { return folder; } }

		/// <summary>
		/// (Only valid for printing)
		/// Gets the number of copies printed.
		/// </summary>
		[DisplayName( "COPIES" )]
		[FieldType( "int" )]
		public int Copies
		{ get { return copies; } }

		/// <summary>
		/// (Only valid for printing)
		/// Gets the name of the printer.
		/// </summary>
		[FieldType( "string" )]
		[DisplayName( "PRINTER" )]
		public string Printer
		{ get { return printer; } }

		/// <summary>
		/// (Only valid for upload)
		/// Gets the remote address.
		/// </summary>
		[FieldType("string")]
		[DisplayName("REMOTEADDRESS")]
		public string RemoteAddress
		{ get { return remoteAddress; } }

		/// <summary>
		/// (Only valid for e-mail)
		/// Gets the smtp server address.
		/// </summary>
		[DisplayName( "SMTPSERVER" )]
		[FieldType( "string" )]
		public string SmtpServer
		{ get { return smtpServer; } }

		/// <summary>
		/// (Only valid for e-mail)
		/// Gets the email address of the recipient.
		/// </summary>
		[FieldType( "string" )]
		[DisplayName( "TO" )]
		public string To
		{ get { return to; } }

		/// <summary>
		/// (Only valid for e-mail)
		/// Gets semicolon separated list of emails of CC recipients.
		/// </summary>
		[FieldType( "string" )]
		[DisplayName( "CC" )]
		public string Cc
		{ get { return cc; } }

		/// <summary>
		/// (Only valid for e-mail)
		/// Gets semicolon separated list of emails of BCC recipients.
		/// </summary>
		[FieldType( "string" )]
		[DisplayName( "BCC" )]
		public string Bcc
		{ get { return bcc; } }

		/// <summary>
		/// (Only valid for e-mail)
		/// Gets the email subject.
		/// </summary>
		[FieldType( "string" )]
		[DisplayName( "SUBJECT" )]
		public string Subject
		{ get { return subject; } }

		/// <summary>
		/// (Only valid for e-mail)
		/// Gets the email body.
		/// </summary>
		[FieldType( "string" )]
		[DisplayName( "BODY" )]
		public string Body
		{ get { return body; } }
	}
}
