// Splash, login and sign-up (issue "The program starts": J1-J11).
using System.Linq;
using Xunit;

namespace Rummy.Tests
{
    /// <summary>
    /// Each test builds its own Game in a using block, so its scene, sent packets and printed
    /// output start fresh. Only the saved-login test passes state on, by handing Prefs to a second
    /// Game.
    /// </summary>
    public class AccountTests
    {
        /// <summary>
        /// A LOGIN reply with a non-zero errorCode and success "false". Handed to Packet, it makes
        /// a login fail, and its message text is the alert LoginRefusals expects word for word.
        /// </summary>
        const string Refused = "{\"errorCode\":\"2\",\"success\":\"false\",\"message\":\"Invalid username or password\"}";
        /// <summary>
        /// Compared with the USER_ID of the automatic login on a later start, which shows that what
        /// is saved and resent is this token and not the typed username.
        /// </summary>
        const string Token = "7f89cf0383ee2437540381691ac5a247"; // LOGIN.json's access_token

        /// <summary>
        /// Settings argument that points web requests at the canned replies in the test output's
        /// data/web folder; without it the OTP request gets no answer, as the first half of
        /// SignUpOtp checks.
        /// </summary>
        static string WebData => "--web-data=" + System.IO.Path.Combine(System.AppContext.BaseDirectory, "data", "web");

        /// <summary>
        /// "wait 4" lets the 3-second splash end first, so the login screen and its button exist
        /// when the click is made.
        /// </summary>
        static void GotoSignUp(Game g) => g.Do("wait 4", "click LoginSignUp/Login/BtnGotoSignUp");

        // J1: a first start: the bar fills over 3 s, then the login screen; no login is tried
        [Fact]
        public void SplashBarFillsThenLoginScreen()
        {
            using (var g = new Game())
            {
                // One second into a three-second fill: the bar reads 33% and the login scene is
                // not loaded yet.
                g.Do("wait 1");
                Assert.Contains("progressText \"33%\"", g.Show("Splash"));
                Assert.DoesNotContain("[scene] LoginSignUp", g.Output);
                // 1 + 2.1 = 3.1 s, a small margin past the end of the fill, so the switch to the
                // login scene has happened.
                g.Do("wait 2.1");
                Assert.Contains("[scene] LoginSignUp", g.Output);
                Assert.Contains("BtnLogin [button]", g.Show("LoginSignUp/Login"));
                // A first start has no saved login, so no LOGIN goes out on its own.
                Assert.Empty(g.Sent("LOGIN"));
            }
        }

        // J1: after a login, the next start logs in by the saved token and opens the lobby; refused, the login screen
        [Fact]
        public void NextStartLogsInBySavedLogin()
        {
            using (var first = new Game())
            {
                // One login here so that first.Prefs holds the saved login that both later starts
                // reuse.
                first.Login();
                // An empty settings array with the first game's Prefs: a new start whose only
                // carried-over state is the stored preferences.
                using (var g = new Game(first.Prefs, new string[0]))
                {
                    // 3.2 s covers the splash and the reply to the automatic login.
                    g.Do("wait 3.2");
                    Assert.Equal(Token, g.Sent("LOGIN").Single().GetUtfString("USER_ID"));
                    Assert.Contains("[scene] Dashboard_Mobile", g.Output);
                    Assert.DoesNotContain("[scene] LoginSignUp", g.Output);
                }
                using (var g = new Game(first.Prefs, new string[0]))
                {
                    // With the refused reply the automatic login fails; one LOGOUT is sent and the
                    // login screen comes up instead of the lobby.
                    g.Packet("LOGIN.json", Refused).Do("wait 3.2");
                    Assert.Single(g.Sent("LOGOUT"));
                    Assert.Contains("[scene] LoginSignUp", g.Output);
                    Assert.DoesNotContain("[scene] Dashboard_Mobile", g.Output);
                }
            }
        }

        // J2
        [Fact]
        public void LoginGoesToTheLobby()
        {
            using (var g = new Game())
            {
                g.Login();
                Assert.Contains("[scene] Dashboard_Mobile", g.Output);
                // The LOGIN packet carries the typed username and password exactly as Login
                // entered them.
                Assert.Equal("player1", g.Sent("LOGIN").Single().GetUtfString("USER_NAME"));
                Assert.Equal("secret1", g.Sent("LOGIN").Single().GetUtfString("PASSWORD"));
                Assert.Null(g.Find("LoginSignUp"));
                // Show("") renders from the root, so this proves no "Please wait" loader is left
                // anywhere once the lobby is up.
                Assert.DoesNotContain("Please wait", g.Show(""));
                Assert.Contains("tvUsername \"Player1\"", g.Show("Dashboard_Mobile/dashboardHeaderObj"));
            }
        }

        // J2's errors: empty fields are caught before the server; the server's refusal shows its message
        [Fact]
        public void LoginRefusals()
        {
            using (var g = new Game())
            {
                // The refusal is set before the login screen appears, so the one real attempt
                // later in the test receives it.
                g.Packet("LOGIN.json", Refused).Do("wait 4");
                // The username is checked first: with both fields empty, only its alert is
                // expected.
                Assert.Contains("[alert] Please Enter Username", g.Do("click LoginSignUp/Login/BtnLogin"));
                g.Do("type LoginSignUp/Login/IFUsername player1");
                Assert.Contains("[alert] Please Enter Password", g.Do("click LoginSignUp/Login/BtnLogin"));
                // Both empty-field checks are local, so neither sends a packet.
                Assert.Empty(g.Sent("LOGIN"));
                g.Do("type LoginSignUp/Login/IFPassword wrong");
                // "wait 1" lets the reply arrive, and the alert shows the server's message from
                // Refused.
                Assert.Contains("[alert] Invalid username or password", g.Do("click LoginSignUp/Login/BtnLogin", "wait 1"));
                Assert.Single(g.Sent("LOGIN"));
                Assert.DoesNotContain("[scene] Dashboard_Mobile", g.Output);
                // No loader remains on screen after the refusal.
                Assert.DoesNotContain("Please wait", g.Show(""));
            }
        }

        // J3
        [Fact]
        public void ShowPasswordSwitchesTheInput()
        {
            using (var g = new Game())
            {
                g.Do("wait 4", "type LoginSignUp/Login/IFPassword secret1");
                // A field in password mode is printed by Show with a trailing "password" marker;
                // without it the text is shown plainly.
                Assert.Contains("[input \"secret1\" password]", g.Show("LoginSignUp/Login/IFPassword"));
                g.Do("click LoginSignUp/Login/BtnShowPassword");
                Assert.Contains("[input \"secret1\"]", g.Show("LoginSignUp/Login/IFPassword"));
                // The button's Image is red while the password is visible and back to white once
                // it is hidden again.
                Assert.Equal(UnityEngine.Color.red, g.Find("LoginSignUp/Login/BtnShowPassword").GetComponent<UnityEngine.UI.Image>().color);
                g.Do("click LoginSignUp/Login/BtnShowPassword");
                Assert.Contains("[input \"secret1\" password]", g.Show("LoginSignUp/Login/IFPassword"));
                Assert.Equal(UnityEngine.Color.white, g.Find("LoginSignUp/Login/BtnShowPassword").GetComponent<UnityEngine.UI.Image>().color);

                // The sign-up form's own show-password button acts only on its own field, which is
                // still empty and switches to plain input.
                g.Do("click LoginSignUp/Login/BtnGotoSignUp", "click LoginSignUp/SignUp/BtnShowPassword");
                Assert.Contains("[input \"\"]", g.Show("LoginSignUp/SignUp/IFPassword"));
            }
        }

        // J4: to sign-up and back, by its close button and by Escape
        [Fact]
        public void SwitchBetweenLoginAndSignUp()
        {
            using (var g = new Game())
            {
                GotoSignUp(g);
                Assert.Contains("BtnSignUp [button]", g.Show("LoginSignUp/SignUp"));
                // An inactive object is printed as its name plus "(inactive)" and nothing else;
                // removing \r makes the check hold with either line ending.
                Assert.Equal("Login (inactive)\n", g.Show("LoginSignUp/Login").Replace("\r", ""));
                g.Do("click LoginSignUp/SignUp/BtnClose");
                Assert.Contains("BtnLogin [button]", g.Show("LoginSignUp/Login"));
                Assert.Equal("SignUp (inactive)\n", g.Show("LoginSignUp/SignUp").Replace("\r", ""));
                // Escape from the sign-up form returns to login, just as BtnClose does.
                g.Do("click LoginSignUp/Login/BtnGotoSignUp", "key Escape");
                Assert.Contains("BtnLogin [button]", g.Show("LoginSignUp/Login"));
            }
        }

        // J5: the OTP request goes over the web; empty mobile is caught; no answer is an error
        [Fact]
        public void SignUpOtp()
        {
            using (var g = new Game())
            {
                GotoSignUp(g);
                // An empty mobile number is rejected locally, so no [web] request is printed.
                Assert.Contains("[alert] Empty mobile", g.Do("click LoginSignUp/SignUp/btn_Get_OTP"));
                Assert.DoesNotContain("[web]", g.Output);
                g.Do("type LoginSignUp/SignUp/IFMobile 9876543210");
                // Without WebData the POST gets no answer, and that is reported as the OTP server
                // error.
                var printed = g.Do("click LoginSignUp/SignUp/btn_Get_OTP");
                Assert.Contains("[web] POST https://cardgame.example/mobile_app/register/get_otp", printed);
                Assert.Contains("[alert] Otp server Error", printed);
            }
            using (var g = new Game(WebData))
            {
                GotoSignUp(g);
                g.Do("type LoginSignUp/SignUp/IFMobile 9876543210");
                // With canned replies the OTP is reported as sent, and the form then shows its
                // OTP_Container.
                Assert.Contains("[alert] OTP sent to 9876543210", g.Do("click LoginSignUp/SignUp/btn_Get_OTP"));
                Assert.Contains("OTP_Container", g.Show("LoginSignUp/SignUp"));
            }
        }

        // J6: each check's message in turn, then REGISTER with the form's values and the lobby
        [Fact]
        public void SignUpChecksThenRegisters()
        {
            using (var g = new Game())
            {
                GotoSignUp(g);
                // Prefix for the sign-up form's fields, reused for every typed value and click
                // below.
                const string form = "LoginSignUp/SignUp/";
                // The checks fire in order: name, password, email, then the 18-year toggle. Each
                // step fixes the field that failed before and exposes the next message.
                Assert.Contains("[alert] Username must be minimum 4 character length", g.Do("type " + form + "IFUserName abc", "click " + form + "BtnSignUp"));
                Assert.Contains("[alert] Password must be min 6 character lenght", g.Do("type " + form + "IFUserName newbie", "type " + form + "IFPassword 12345", "click " + form + "BtnSignUp"));
                // "newbie@example" fails for the same reason "a@example" fails in
                // SignUpValidators: the domain has no dot.
                Assert.Contains("[alert] Email address not valid.", g.Do("type " + form + "IFPassword secret1", "type " + form + "IFEmail newbie@example", "click " + form + "BtnSignUp"));
                Assert.Contains("[alert] Please accept that you are 18 years old.", g.Do("type " + form + "IFEmail newbie@example.com", "click " + form + "BtnSignUp"));
                // None of the four failed attempts sent anything.
                Assert.Empty(g.Sent("LOGIN"));

                // Mobile, OTP and the accepted toggle complete the form; "wait 1" lets the
                // REGISTER reply arrive and lead to the lobby.
                g.Do("type " + form + "IFMobile 9876543210", "type " + form + "OTP1 4321", "toggle " + form + "Toggle18Year on",
                     "click " + form + "BtnSignUp", "wait 1");
                // Registration travels as a LOGIN packet, told apart by its REQUEST_TYPE.
                var sent = g.Sent("LOGIN").Single();
                Assert.Equal("REGISTER", sent.GetUtfString("REQUEST_TYPE"));
                Assert.Equal("newbie", sent.GetUtfString("USER_NAME"));
                Assert.Equal("newbie@example.com", sent.GetUtfString("EMAIL"));
                Assert.Equal("9876543210", sent.GetUtfString("MOBILE"));
                Assert.Equal("4321", sent.GetUtfString("OTP"));
                Assert.Contains("[scene] Dashboard_Mobile", g.Output);
            }
        }

        // the sign-up checks' bounds
        [Fact]
        public void SignUpValidators()
        {
            // The minimum username length is four characters: "abcd" passes and "abc" fails.
            Assert.True(KpCommon_Functions.validateUserName("abcd"));
            Assert.False(KpCommon_Functions.validateUserName("abc"));
            // The padded value fails even though it is six characters long, so the spaces do not
            // make up the length.
            Assert.False(KpCommon_Functions.validateUserName(" abc  "));
            Assert.False(KpCommon_Functions.validateUserName(null));
            // The minimum password length is six characters, and null returns false instead of
            // throwing.
            Assert.True(KpCommon_Functions.validatePassword("123456"));
            Assert.False(KpCommon_Functions.validatePassword("12345"));
            Assert.False(KpCommon_Functions.validatePassword(null));
            // Dots and hyphens in the name and a multi-part domain pass; a dotless domain, a
            // missing @, a space or an empty string fail.
            Assert.True(KpCommon_Functions.validateEmail("a.b-c@mail.example.co"));
            Assert.False(KpCommon_Functions.validateEmail("a@example"));
            Assert.False(KpCommon_Functions.validateEmail("example.com"));
            Assert.False(KpCommon_Functions.validateEmail("a b@example.com"));
            Assert.False(KpCommon_Functions.validateEmail(""));
        }

        // J7: no Facebook account: its error; with one: SOCIAL_LOGIN and the lobby
        [Fact]
        public void FacebookLogin()
        {
            using (var g = new Game())
            {
                // Without a Facebook profile setting the click ends in the error alert, with
                // nothing sent and no loader left.
                Assert.Contains("[alert] Some error occurred in facebook login, try again", g.Do("wait 4", "click LoginSignUp/Login/BtnFacebook"));
                Assert.Empty(g.Sent("LOGIN"));
                Assert.DoesNotContain("Please wait", g.Show("LoginSignUp"));
            }
            // The profile setting gives fields separated by "|"; the first is sent as
            // SOCIAL_USER_ID and the last as EMAIL.
            using (var g = new Game("--facebook-profile=1234|John|Doe|john.doe@example.com"))
            {
                g.Do("wait 4", "click LoginSignUp/Login/BtnFacebook", "wait 1");
                var sent = g.Sent("LOGIN").Single();
                // Social login also travels as a LOGIN packet, marked by REQUEST_TYPE.
                Assert.Equal("SOCIAL_LOGIN", sent.GetUtfString("REQUEST_TYPE"));
                Assert.Equal("1234", sent.GetUtfString("SOCIAL_USER_ID"));
                Assert.Equal("john.doe@example.com", sent.GetUtfString("EMAIL"));
                Assert.Contains("[scene] Dashboard_Mobile", g.Output);
            }
        }

        // J8: Google sign-in is a stub: the loader shows and stays; nothing is sent
        [Fact]
        public void GoogleLoginOnlyShowsTheLoader()
        {
            using (var g = new Game())
            {
                // After two seconds the loader is still up and nothing has been sent.
                g.Do("wait 4", "click LoginSignUp/Login/BtnGoogle", "wait 2");
                Assert.Contains("TextMessage \"Login, Please wait\"", g.Show("LoginSignUp"));
                Assert.Empty(g.Sent("LOGIN"));
            }
        }

        // J9: the web view at the forgot-password page; the loader goes when the page is in; Escape hides it
        [Fact]
        public void ForgotPasswordOpensTheWebView()
        {
            using (var g = new Game())
            {
                // The page opens in the in-app web view and is printed as [web], unlike the [url]
                // of an external open in TermsOpenTheirUrls.
                Assert.Contains("[web] https://cardclub.example/mobile_app/forgot_password", g.Do("wait 4", "click LoginSignUp/BtnForgotPwd"));
                var view = g.Show("LoginSignUp/ForgotPwdWebViewObj");
                Assert.Contains("webView {web https://cardclub.example/mobile_app/forgot_password}", view);
                // By the time the view is shown, its loading panel is gone.
                Assert.DoesNotContain("Panel-Loading-bg", view);
                g.Do("key Escape");
                // Escape deactivates the web view's object.
                Assert.Equal("ForgotPwdWebViewObj (inactive)\n", g.Show("LoginSignUp/ForgotPwdWebViewObj").Replace("\r", ""));
            }
        }

        // J10
        [Fact]
        public void TermsOpenTheirUrls()
        {
            using (var g = new Game())
            {
                GotoSignUp(g);
                // Each terms control prints its own [url] open.
                Assert.Contains("[url] https://cardgame.example/mobile_app/terms_and_conditions", g.Do("click LoginSignUp/SignUp/btnTermsAndConditionsInToggle"));
                Assert.Contains("[url] https://cardgame.example/mobile_app/", g.Do("click LoginSignUp/SignUp/BtnTermAndCondition"));
            }
        }

        // J11: Escape asks; Cancel keeps the app, Ok quits
        [Fact]
        public void EscapeAsksThenQuits()
        {
            using (var g = new Game())
            {
                // Escape on the login screen asks for confirmation instead of quitting at once.
                Assert.Contains("[alert] Do you want to exit app ?", g.Do("wait 4", "key Escape"));
                // The alert is a clone under LoginSignUp; Cancel removes it and leaves
                // QuitRequested false.
                g.Do("click LoginSignUp/Panel-alert(Clone)/BtnCancel");
                Assert.DoesNotContain("Panel-alert", g.Show("LoginSignUp"));
                Assert.False(Host.App.QuitRequested);
                g.Do("key Escape");
                // A second Escape brings the alert back; Ok prints [quit] and sets QuitRequested.
                Assert.Contains("[quit]", g.Do("click LoginSignUp/Panel-alert(Clone)/BtnOk"));
                Assert.True(Host.App.QuitRequested);
            }
        }
    }
}
