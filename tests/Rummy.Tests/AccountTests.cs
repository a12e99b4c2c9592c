// Splash, login and sign-up (issue "The program starts": J1-J11).
using System.Linq;
using Xunit;

namespace Rummy.Tests
{
    public class AccountTests
    {
        [Fact]
        public void LoginGoesToTheLobby()
        {
            using (var g = new Game())
            {
                g.Login();
                Assert.Contains("[scene] Dashboard_Mobile", g.Output);
                Assert.Equal("player1", g.Sent("LOGIN").Single().GetUtfString("USER_NAME"));
            }
        }
    }
}
