/*
 * Tests the login service path that the login view model uses, not the view model's own input
 * checks. Each test builds a LoginInputModel from fixed values, awaits UserServices.LoginService
 * directly and asserts on the returned Result flag and the exact Message text. No service is
 * substituted, so each outcome depends on what LoginService returns for these credentials.
 */
using System;
using Xunit;
using System.Threading.Tasks;
using RenmeTo.Services.Users;
using RenmeTo.ViewModels.Login;
using RenmeTo.ViewModels.Popup;
using RenmeTo.Models.Login;
using RenmeTo.ViewModels.BaseViewModels;
using RenmeTo.ViewModels.PlanPricing;

namespace ClientUnitTest.ViewModels.Login
{
    public class LoginViewModelUnitTest
    {
        #region Email Properties Validation Test

        /// <summary>
        /// The email argument has no @ sign. The expected outcome is the same mismatch response as
        /// for a wrong password, not a separate format error.
        /// </summary>
        [Theory]
        [InlineData("jane.doe", "jane.doe@mail.example", "YOUR_PASSWORD", "Timber", "1150053")]
        public async Task EmailValidationIfEmailIsNullOrEmpty(
                                                            string strEmail,
                                                            string strSubscribeUserEmaiID,
                                                            string strSubscribeUserPassword,
                                                            string strSubscribeUserType,
                                                            string strSubscribeUserTypeID)
        {
            #region Arrange         

            #region Check validation for UnAuthenticate user

            //API
            LoginInputModel input = new LoginInputModel()
            {
                Email = strEmail,
                UserTypeID = Convert.ToInt32(strSubscribeUserTypeID),
                Password = strSubscribeUserPassword
            };

            LoginResultModel result = new LoginResultModel();

            // The LoginResultModel created above is replaced by whatever the service returns, so
            // the NotNull check tests the service's own return value.
            result = await UserServices.LoginService(input);

            Assert.NotNull(result);
            Assert.False(result.Result);
            // This is an exact, case-sensitive comparison. Any change to the service's wording or
            // letter case fails the test even when Result is false.
            Assert.True(result.Message == "e-mail / password does not match.");//e-mail / password does not match.
            #endregion

            #endregion
        }
        #endregion

        #region Password Properties Validation Test

        /// <summary>
        /// The request has the same shape as in the email test, but the address is well formed. The
        /// expectation is still the mismatch message, so this case covers a correctly formatted
        /// email whose credentials the service rejects.
        /// </summary>
        [Theory]
        [InlineData("jane.doe@mail.example", "", "YOUR_PASSWORD", "Timber", "1150053")]
        public async Task PasswordValidation(
                                             string strEmail,
                                            string strSubscribeUserEmaiID,
                                            string strSubscribeUserPassword,
                                            string strSubscribeUserType,
                                            string strSubscribeUserTypeID)
        {
            #region Arrange         
            LoginViewModel userModel = new LoginViewModel();

            #region Check validation for UnAuthenticate user

            //API
            LoginInputModel input = new LoginInputModel()
            {
                Email = strEmail,
                UserTypeID = Convert.ToInt32(strSubscribeUserTypeID),
                Password = strSubscribeUserPassword
            };

            LoginResultModel result = new LoginResultModel();

            result = await UserServices.LoginService(input);

            Assert.NotNull(result);
            Assert.False(result.Result);
            Assert.True(result.Message == "e-mail / password does not match.");//e-mail / password does not match.
            #endregion

            #endregion

            #region 3] Validate password

            //Model
            userModel.Email = "jane.doe.mail.example";
            userModel.Password = "";

            #endregion
        }
        #endregion

        [Fact]
        public async void UpdatePaymentMade()
        {
            #region Testing

            //Check validation for UnAuthenticate user
            LoginResultModel result = new LoginResultModel();
           // Convert.ToInt32("1") gives user type ID 1, the same ID that AutoLogin derives from a
           // stored agent type "1".
           LoginInputModel input = new LoginInputModel()
            {
                Email = "a@mail.example",
                UserTypeID = Convert.ToInt32("1"),
                Password = "YOUR_PASSWORD"
            };

            #region Login Service Method

            result = await UserServices.LoginService(input);
            Assert.False(result.Result);
            // For this input the service is expected to answer TOKEN_INVALID instead of the
            // mismatch text, so the two tests pin different failure responses.
            Assert.True(result.Message == "TOKEN_INVALID");

            #endregion

            #endregion
        }
    }
}
