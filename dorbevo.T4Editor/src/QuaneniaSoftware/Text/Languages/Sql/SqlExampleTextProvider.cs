/*
 * Supplies a constant SQL sample that uses CRLF line breaks and contains a block comment, a
 * double-dash comment and select statements, so every read returns the same text.
 */
namespace QuaneniaSoftware.Text.Languages.Sql {
    public class SqlExampleTextProvider : IExampleTextProvider {
        public string ExampleText {
            get {
                return "use hcm_props;\r\n\r\n/* types of \r\n* person:\r\nstatuses:\r\nemployee, employee of record, member-employee\r\nprospective member, member, dependent\r\n*/\r\nunion\r\nselect distinct\r\n_id\r\nfrom\r\n(select _id from people\r\nwhere special = 1) all people that shouldn't be included--we do still have to include the ghost employees, though\r\n\r\nselect * from peoplevw;\r\n";
            }
        }
    }
}
