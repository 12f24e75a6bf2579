using System.Collections.Generic;
using System.IO;
using Model;
using Xunit;

namespace Model.Tests
{
    public class ModelTests
    {
        [Fact]
        public void ServerSerialisation_ReadsBackTheWholeModelList()
        {
            var rows = new List<ClientListEntity>
            {
                new ClientListEntity { ClientCode = "A001", ClientName = "First Client", InternalCode = "7" },
                new ClientListEntity { ClientCode = "B002", ClientName = "Second Client" },
            };
            var stream = new MemoryStream();
            ServerSerialisation.Serialize(stream, rows);
            // Rewind before reading back.
            stream.Position = 0;

            var back = ServerSerialisation.DeSerialize<List<ClientListEntity>>(stream);

            Assert.Equal(2, back.Count);
            Assert.Equal("A001", back[0].ClientCode);
            Assert.Equal("First Client", back[0].ClientName);
            Assert.Equal("7", back[0].InternalCode);
            Assert.Equal("B002", back[1].ClientCode);
            // An unset string comes back null, not empty.
            Assert.Null(back[1].InternalCode);
        }

        [Fact]
        public void ServerSerialisation_ReadsBackEachConfirmationListEntryOnce()
        {
            var confirmation = new ConfirmStatementEntity
            {
                ClientCode = "A001",
                ListOfTransactionEntity = new List<TransactionEntity> { new TransactionEntity { ClientCode = "A001" } },
            };
            var stream = new MemoryStream();
            ServerSerialisation.Serialize(stream, confirmation);
            stream.Position = 0;

            var back = ServerSerialisation.DeSerialize<ConfirmStatementEntity>(stream);

            Assert.Equal("A001", back.ClientCode);
            // The nested list must hold one entry after reading back, with no duplicates.
            Assert.Single(back.ListOfTransactionEntity);
        }

        [Fact]
        public void ReceiptRequest_NewClientOnInsert_DropsThePreviousClientsAccount()
        {
            var request = new ReceiptRequestEntity { UserAction = "I", Clientcode = "A001" };
            request.ClintBankAccountEnityty = new ClintBankAccountEnityty { BankCode = "HDFC", BankAccountNumber = "111", BankName = "HDFC Bank", AccountType = "S" };

            // On an insert ("I"), changing the client clears the bank account object, and its bank
            // fields read as "".
            request.Clientcode = "B002";

            Assert.Null(request.ClintBankAccountEnityty);
            Assert.Equal("", request.Bankcode);
            Assert.Equal("", request.BankAccountNumber);
            Assert.Equal("", request.BankName);
        }
    }
}
